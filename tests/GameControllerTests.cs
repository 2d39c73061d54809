/*
 * Plays level 1 through Scene's timed helpers and checks the outcome: a clean run's stars, gems
 * and unlocks, a death and restart at the first ring, and how repeated runs change the saved
 * stars. The run times used here, such as 3.8 s to the death, fit level 1 as it stands, so
 * changing that level or the game speed means changing them.
 */
using UnityEngine;
using Xunit;

public class GameControllerTests
{
  [Fact]
  public void SteeringThroughLevel1EarnsThreeStarsAndOpensLevel2()
  {
    Scene.Load();
    Scene.Play("1");
    // Once level 1 has started, two objects sit under LevelObjects.
    Assert.Equal(2, Scene.Get<Transform>("LevelObjects").childCount);
    Scene.SteerThroughLevel1();

    Assert.Equal(3, Settings.GetStarsForLevel(Scene.Name(0)));
    Assert.Equal(3, Scene.Level(1).achievedStars);
    Assert.Equal("3", Scene.Text("CurrentStars"));
    Assert.Equal("30", Scene.Text("Gems"));
    Assert.True(Scene.Open(2));
    Assert.False(Scene.Open(3));
    Assert.Null(Program.Find("Ball"));
    Assert.Empty(TubeObject.activeTubeObjects);
    Assert.False(Scene.Level(1).attentionBounceAnimator.enabled);
  }

  [Fact]
  public void TheBallDiesAtTheFirstRingAndTheLevelStartsAgain()
  {
    Scene.Load();
    Program.Click("1");
    Program.Run(3.8f);

    Assert.Null(Program.Find("Ball"));
    DeathBall deathBall = Scene.Get<DeathBall>("DeathBall(Clone)");
    // The death ball appears where the ball hit, on the tube's floor at y -18.
    Assert.Equal(new Vector3(0f, -18f, 0f), deathBall.transform.position);
    Assert.Equal(new Color(1f, 0.85f, 0.2f), deathBall.ballMaterial.GetColor("_TopColor"));
    Assert.Equal(new Color(0.95f, 0.35f, 0.1f), deathBall.ballMaterial.GetColor("_BottomColor"));

    // A second after the death the flash panel is red; 0.3 s later the death ball is gone, a new
    // ball is placed, the level's two objects are back and LevelObjects is between z -20 and 0.
    Program.Run(1f);
    Assert.Equal(Color.red, Scene.Get<UnityEngine.UI.Image>("FlashPanel").color);
    Program.Run(0.3f);
    Assert.Null(Program.Find("DeathBall(Clone)"));
    Assert.NotNull(Program.Find("Ball"));
    Assert.Equal(2, TubeObject.activeTubeObjects.Count);
    Assert.InRange(Scene.Get<Transform>("LevelObjects").localPosition.z, -20f, 0f);
  }

  [Fact]
  public void StarsAreThreeLessTheDeathsAtLeastOneAndNeverLowered()
  {
    Scene.Load();
    Scene.Play("1");
    for (int death = 0; death < 3; ++death)
      Scene.DieAtTheFirstRing();
    Scene.SteerThroughLevel1();
    // Three deaths give 3 - 3 = 0 stars, raised to the minimum of 1.
    Assert.Equal(1, Settings.GetStarsForLevel(Scene.Name(0)));

    Scene.Play("1");
    Scene.DieAtTheFirstRing();
    Scene.SteerThroughLevel1();
    // One death gives 2, better than the saved 1, so the saved stars rise and the gems read 15.
    Assert.Equal(2, Settings.GetStarsForLevel(Scene.Name(0)));
    Assert.Equal("15", Scene.Text("Gems"));

    Scene.Play("1");
    Scene.DieAtTheFirstRing();
    Scene.DieAtTheFirstRing();
    Scene.SteerThroughLevel1();
    // Two deaths give 1, below the saved 2, so both the stars and the 15 gems stay as they were.
    Assert.Equal(2, Settings.GetStarsForLevel(Scene.Name(0)));
    Assert.Equal(2, Scene.Level(1).achievedStars);
    Assert.Equal("15", Scene.Text("Gems"));
  }
}
