// Does the Unity player's part: loads the game through its [RuntimeInitializeOnLoadMethod]
// methods, then runs one command a line from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
  /// <summary>
  /// Every command that advances time does so in steps of this length, so "wait 1" runs 60 frames.
  /// </summary>
  const float frameLength = 1f / 60f;

  /// <summary>
  /// Reads commands until standard input ends, when ReadLine gives null. Each line is trimmed and
  /// split once at the first space, so "click Play again" gives the command "click" and the
  /// argument "Play again", and a bare command gets an empty argument.
  /// </summary>
  public static void Main()
  {
    Load();
    string line;
    while ((line = Console.ReadLine()) != null)
    {
      string[] words = line.Trim().Split(' ', 2);
      string argument = words.Length > 1 ? words[1] : "";
      // Blank lines and lines starting with # are skipped without being echoed.
      if (words[0] == "" || words[0].StartsWith("#"))
        continue;
      // Each command is echoed with a "> " prefix, so its results follow it in the output.
      Console.WriteLine("> " + line.Trim());
      switch (words[0])
      {
        case "seed":
          // int.Parse throws on a seed that is not a whole number, and nothing here catches it.
          UnityEngine.Random.InitState(int.Parse(argument));
          break;
        case "wait":
          Run(Number(argument));
          break;
        case "click":
          Click(argument);
          break;
        case "drag":
          string[] numbers = argument.Split(' ');
          // The argument holds two numbers, the horizontal distance and the duration, separated by
          // one space.
          Drag(Number(numbers[0]), Number(numbers[1]));
          break;
        case "dump":
          // With no argument, every root in Engine.roots is printed. With a name, only the first
          // active object of that name is printed, or nothing if Find has already reported that
          // there is none.
          foreach (GameObject root in argument == "" ? Engine.roots : new[] { Find(argument) }.Where(o => o != null))
            Dump(root.transform, 0);
          break;
        default:
          Console.WriteLine("unknown command: " + words[0]);
          break;
      }
    }
  }

  public static void Load()
  {
    // Finds every static method, public or not, on every type in the assembly that holds
    // GameController and is marked RuntimeInitializeOnLoadMethod, and invokes it with no
    // arguments.
    foreach (MethodInfo method in typeof(GameController).Assembly.GetTypes()
      .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
      .Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
      method.Invoke(null, null);
    // The player shows the scene's first frame before any input.
    Engine.RunFrame(frameLength);
  }

  /// <summary>
  /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
  /// </summary>
  static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

  public static void Run(float seconds)
  {
    // The frame count is rounded from seconds divided by frameLength: 0.5 gives 30 frames, and
    // 0.005 gives 0.3, which rounds to no frames at all.
    for (int frame = 0; frame < Mathf.RoundToInt(seconds / frameLength); ++frame)
      Engine.RunFrame(frameLength);
  }

  // Holds the pointer down for a frame, moves it over the given time, then lets go.
  public static void Drag(float dx, float seconds)
  {
    Vector3 start = Input.mousePosition;
    Engine.SetPointer(start, true);
    Engine.RunFrame(frameLength);
    // Max keeps at least one moving frame, so a duration of 0 still moves the pointer. With dx 120
    // and 0.05 seconds this gives 3 frames, at offsets 40, 80 and 120.
    int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / frameLength));
    for (int frame = 1; frame <= frames; ++frame)
    {
      Engine.SetPointer(start + new Vector3(dx * frame / frames, 0f, 0f), true);
      Engine.RunFrame(frameLength);
    }
    // No frame runs after the release here; it is left for the next command that runs frames.
    Engine.SetPointer(Input.mousePosition, false);
  }

  public static void Click(string text)
  {
    // Searches the active objects depth first and takes the first Button whose own Text, or the
    // Text of a direct child, equals the argument exactly.
    Button button = Active().Select(o => o.GetComponent<Button>())
      .FirstOrDefault(b => b != null && Texts(b.transform).Contains(text));
    if (button == null)
      Console.WriteLine("no button shows " + text);
    else if (!button.interactable)
      Console.WriteLine("button " + text + " cannot be pressed");
    else
      button.OnPointerClick(new PointerEventData());
  }

  static string[] Texts(Transform transform)
  {
    // Looks only at the object itself and its immediate children, not at deeper descendants.
    return new[] { transform }.Concat(Enumerable.Range(0, transform.childCount).Select(transform.GetChild))
      .Select(t => t.GetComponent<Text>()).Where(t => t != null).Select(t => t.text).ToArray();
  }

  static GameObject[] Active()
  {
    return Engine.roots.SelectMany(root => Under(root.transform)).ToArray();
  }

  static GameObject[] Under(Transform transform)
  {
    // An inactive object hides its whole subtree, so only objects active all the way up from their
    // root are returned.
    if (!transform.gameObject.activeSelf)
      return new GameObject[0];
    return new[] { transform.gameObject }.Concat(Enumerable.Range(0, transform.childCount).SelectMany(i => Under(transform.GetChild(i)))).ToArray();
  }

  public static GameObject Find(string name)
  {
    GameObject found = Active().FirstOrDefault(o => o.name == name);
    if (found == null)
      Console.WriteLine("nothing active is named " + name);
    return found;
  }

  static void Dump(Transform transform, int depth)
  {
    if (!transform.gameObject.activeSelf)
      return;
    // Two spaces of indent for each level of depth, then the name, the quoted text, a button tag,
    // the gradient colours and the world position. An inactive object is skipped along with its
    // children.
    string line = new string(' ', depth * 2) + transform.name;
    Text text = transform.GetComponent<Text>();
    if (text != null)
      line += " \"" + text.text + "\"";
    Button button = transform.GetComponent<Button>();
    if (button != null)
      line += button.interactable ? " [button]" : " [button, not interactable]";
    // Only the first shared material is checked, and its colours are printed only when it has
    // _TopColor.
    Material material = transform.GetComponent<Renderer>()?.sharedMaterials.FirstOrDefault();
    if (material != null && material.HasProperty("_TopColor"))
      line += " top " + material.GetColor("_TopColor") + " bottom " + material.GetColor("_BottomColor");
    Console.WriteLine(line + " at " + transform.position);
    for (int index = 0; index < transform.childCount; ++index)
      Dump(transform.GetChild(index), depth + 1);
  }
}
