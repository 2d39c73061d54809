/*
 * Checks the challenge menu through the Scene helper: which level buttons are open for given saved
 * stars, how UpdateSettings opens levels, and how AnimateUI reveals newly earned stars while a
 * touch blocker stands. Each test starts with Scene.Load, which resets the engine and saved
 * preferences and seeds the random numbers, so no test depends on another.
 */
using UnityEngine;
using Xunit;

public class ChallengeMenuTests
{
  [Fact]
  public void OnlyLevel1IsOpenWithNothingPlayedAndALockedLevelDoesNothing()
  {
    Scene.Load();
    Assert.Equal("0", Scene.Text("CurrentStars"));
    Assert.Equal("531", Scene.Text("TotalStars"));
    Assert.True(Scene.Open(1));
    Assert.False(Scene.Open(2));
    // The last level, at index 176, reads -1, the value the second test saves for a locked level.
    Assert.Equal(-1, Settings.GetStarsForLevel(Scene.Name(176)));

    // Clicking a locked level's button leaves the menu up half a second later and places no tube
    // objects.
    Program.Click("2");
    Program.Run(0.5f);
    Assert.NotNull(Program.Find("ChallengeMenu"));
    Assert.Empty(TubeObject.activeTubeObjects);
  }

  [Fact]
  public void UpdateSettingsOpensTheLevelAfterTheFurthestStarredOneOrElseTheGapsBeforeIt()
  {
    // Stars 3 and 1 for levels 1 and 2 make 4 current stars and open level 3, the one after the
    // furthest starred level.
    Scene.Load(3, 1);
    Assert.Equal("4", Scene.Text("CurrentStars"));
    Assert.True(Scene.Open(3));
    Assert.False(Scene.Open(4));

    // Level 3 starred with levels 1 and 2 locked: the gap opens, and while it stays unplayed
    // nothing further opens, on this pass or the next.
    Scene.Load(-1, -1, 2);
    Assert.True(Scene.Open(1));
    Assert.True(Scene.Open(2));
    Assert.False(Scene.Open(4));
    Scene.Get<ChallengeMenu>("ChallengeMenu").UpdateSettings();
    // Scene.Name counts from 0, so these are levels 2 and 4: the gap is saved as open with 0
    // stars, and level 4 stays locked.
    Assert.Equal(0, Settings.GetStarsForLevel(Scene.Name(1)));
    Assert.Equal(-1, Settings.GetStarsForLevel(Scene.Name(3)));
  }

  [Fact]
  public void AnimateUIShowsEachNewStarWithItsGemsBehindTheTouchBlocker()
  {
    Scene.Load(1);
    ChallengeMenu challengeMenu = Scene.Get<ChallengeMenu>("ChallengeMenu");
    // The menu was built with 1 star saved, so saving 3 leaves two new stars for AnimateUI to
    // show.
    Settings.SetStarsForLevel(Scene.Name(0), 3);
    challengeMenu.AnimateUI(0);
    Assert.NotNull(Program.Find("InvisibleTouchBlocker"));

    Program.Run(0.35f);
    Assert.Equal(2, Scene.Level(1).achievedStars);
    Assert.True(Scene.Level(1).achievedStarIcons[1].activeSelf);
    Assert.False(Scene.Level(1).achievedStarIcons[2].activeSelf);
    Assert.Equal("2", Scene.Text("CurrentStars"));
    // The second star brings 10 gems and the third 15 more, 25 in all.
    Assert.Equal("10", Scene.Text("Gems"));
    Assert.True(Scene.Level(1).achievedStarIcons[1].transform.localScale.x > 1f);

    Program.Run(1.15f);
    Assert.Equal("3", Scene.Text("CurrentStars"));
    Assert.Equal("25", Scene.Text("Gems"));
    Assert.NotNull(Program.Find("InvisibleTouchBlocker"));

    // Level 2 was open already, so nothing more opens and the blocker goes 1.15 s after the last
    // star.
    Program.Run(1.2f);
    Assert.Null(Program.Find("InvisibleTouchBlocker"));
    Assert.False(Scene.Open(3));
  }
}
