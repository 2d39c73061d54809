/*
 * Runs every one of the 177 level builders with speed, difficulty and spacing fixed, moves the
 * placed tube objects from the start to 100 past the level's end in steps of 25 while calling each
 * collision check, then returns them to the pool so the next level starts empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests
{
  [Fact]
  public void EveryLevelPlacesItsObjectsAndAnimatesToItsFinishLine()
  {
    Scene.Load();
    Levels.gameSpeed = 100f;
    Levels.difficultyFactor = 1f;
    Levels.intraLevelZSpacingIncrement = 0;
    Assert.Equal(177, Levels.masterLevelList.Select(level => level.Method.Name).Distinct().Count());
    foreach (System.Action level in Levels.masterLevelList)
    {
      Levels.z = 300f;
      Levels.tubeAngle = 0f;
      level();
      Assert.True(TubeObject.activeTubeObjects.Count > 0, level.Method.Name + " placed nothing");
      for (float distance = 0f; distance <= Levels.z + 100f; distance += 25f)
      {
        foreach (TubeObject tubeObject in Scene.TopLevelTubeObjects())
          tubeObject.AnimateParameters(0f, -distance);
        foreach (TubeObject tubeObject in TubeObject.activeTubeObjects.Where(t => t.isColliding != null))
          tubeObject.isColliding();
      }
      foreach (TubeObject tubeObject in Scene.TopLevelTubeObjects())
        TubeObject.RecycleInstance(tubeObject);
    }
  }
}
