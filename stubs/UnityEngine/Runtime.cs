// Stand-in for the Unity engine, written for this project: the player loop, time, input, saved
// preferences, logging, sound and attributes. Engine is the stand-in's own: what Unity's player
// does for a host that runs the game here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
  public static class Engine
  {
    internal static readonly List<GameObject> objects = new List<GameObject>();

    // The scene's root objects, in the order they were made.
    public static GameObject[] roots { get { return objects.Where(o => o.transform.parent == null).ToArray(); } }

    // One frame: Start for scripts that have not started, then Update, then the Animators.
    public static void RunFrame(float deltaTime)
    {
      Time.deltaTime = deltaTime;
      Time.time += deltaTime;
      Behaviour[] behaviours = objects.SelectMany(o => o.components).OfType<Behaviour>().ToArray();
      foreach (MonoBehaviour behaviour in behaviours.OfType<MonoBehaviour>())
      {
        if (behaviour.isActiveAndEnabled && !behaviour.started)
        {
          behaviour.started = true;
          behaviour.Call("Start");
        }
      }
      foreach (MonoBehaviour behaviour in behaviours.OfType<MonoBehaviour>())
      {
        if (behaviour.isActiveAndEnabled && behaviour.started)
          behaviour.Call("Update");
      }
      foreach (Animator animator in behaviours.OfType<Animator>())
      {
        if (animator.isActiveAndEnabled)
          animator.Step(deltaTime);
      }
      Input.wasHeld = Input.held;
    }

    public static void SetPointer(Vector3 position, bool held)
    {
      Input.mousePosition = position;
      Input.held = held;
    }

    // Destroys every object and sets time and input back, as a fresh start of the player.
    public static void Reset()
    {
      foreach (GameObject gameObject in roots)
        Object.Destroy(gameObject);
      objects.Clear();
      Time.time = 0f;
      Time.deltaTime = 0f;
      SetPointer(Vector3.zero, false);
      Input.wasHeld = false;
    }
  }

  public static class Time
  {
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float timeSinceLevelLoad { get { return time; } }
  }

  public static class Input
  {
    internal static bool held;
    internal static bool wasHeld;

    public static Vector3 mousePosition { get; internal set; }
    public static bool GetMouseButton(int button) { return button == 0 && held; }
    public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
  }

  // Kept as key=value lines in a text file in the working directory.
  public static class PlayerPrefs
  {
    const string path = "PlayerPrefs.txt";
    static Dictionary<string, int> _values;

    static Dictionary<string, int> values
    {
      get
      {
        if (_values == null)
        {
          _values = new Dictionary<string, int>();
          if (File.Exists(path))
          {
            foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
              _values[pair[0]] = int.Parse(pair[1]);
          }
        }
        return _values;
      }
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
      return values.TryGetValue(key, out int value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value) { values[key] = value; }

    public static void DeleteAll() { values.Clear(); }

    public static void Save()
    {
      File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
  }

  public static class Debug
  {
    public static void Log(object message) { Console.WriteLine(message); }
  }

  // Plays nothing: a line names the sound's object.
  public class AudioSource : Behaviour
  {
    public void Play() { Console.WriteLine("sound: " + name); }
  }

  [AttributeUsage(AttributeTargets.Field)]
  public class HideInInspector : Attribute { }

  [AttributeUsage(AttributeTargets.Field)]
  public class SerializeField : Attribute { }

  [AttributeUsage(AttributeTargets.Class)]
  public class DisallowMultipleComponent : Attribute { }

  [AttributeUsage(AttributeTargets.Method)]
  public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
