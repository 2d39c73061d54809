/*
 * Keeps progress in PlayerPrefs: each level's stars under its name and the gems under "gems".
 * Every write saves at once, and a key never set reads as 0.
 */
using UnityEngine;

public static class Settings
{
  // Each level's stars are kept under its method name.
  public static int GetStarsForLevel(string levelName)
  {
    return PlayerPrefs.GetInt(levelName);
  }

  public static void SetStarsForLevel(string levelName, int stars)
  {
    PlayerPrefs.SetInt(levelName, stars);
    PlayerPrefs.Save();
  }

  public static int gems {
    get {
      return PlayerPrefs.GetInt("gems");
    }
    set {
      PlayerPrefs.SetInt("gems", value);
      PlayerPrefs.Save();
    }
  }
}
