using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
  // Starts the game afresh, as the player does, with the given stars saved for the first levels.
  public static void Load(params int[] stars)
  {
    Engine.Reset();
    PlayerPrefs.DeleteAll();
    for (int index = 0; index < stars.Length; ++index)
      Settings.SetStarsForLevel(Name(index), stars[index]);
    Random.InitState(1);
    Program.Load();
  }

  public static string Name(int index)
  {
    return Levels.masterLevelList[index].Method.Name;
  }

  public static T Get<T>(string name)
  {
    GameObject gameObject = Program.Find(name);
    return gameObject == null ? default(T) : gameObject.GetComponent<T>();
  }

  public static string Text(string name)
  {
    return Get<UnityEngine.UI.Text>(name).text;
  }

  // The menu's button of level number (from 1), read through the menu's pages of eight.
  public static ChallengeButton Level(int number)
  {
    Transform content = Program.Find("Content").transform;
    return content.GetChild((number - 1) / 8).GetChild((number - 1) % 8).GetComponent<ChallengeButton>();
  }

  public static bool Open(int number)
  {
    return Level(number).GetComponent<UnityEngine.UI.Button>().interactable;
  }

  // Clicks a level and waits until it has just started.
  public static void Play(string number)
  {
    Program.Click(number);
    Program.Run(0.35f);
  }

  // From level 1's start: left on the floor, the ball dies at the first ring, and the level starts
  // again.
  public static void DieAtTheFirstRing()
  {
    Program.Run(4.65f);
  }

  // From level 1's start: up through the first ring's gap, back down through the second's, then on
  // until the menu has shown every new star.
  public static void SteerThroughLevel1()
  {
    Program.Drag(360f, 1f);
    Program.Run(2.65f);
    Program.Drag(-360f, 0.5f);
    Program.Run(6f);
  }

  public static TubeObject[] TopLevelTubeObjects()
  {
    return TubeObject.activeTubeObjects.Where(tubeObject => tubeObject.tubeObjectParent == null).ToArray();
  }
}
