/*
 * Builds the level-select grid with one button per entry in Levels.masterLevelList, and keeps each
 * button's star display in step with the saved stars per level: -1 means locked, 0 means unlocked
 * with no stars, and higher values are stars earned. SetUp must run once first, because every
 * other method indexes challengeButtons by level. UpdateUI rewrites the saved lock state and
 * refreshes every button at once. AnimateUI reveals newly saved stars and the next unlock step by
 * step through gameController.Delay, while Update scales whichever transform is bouncing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeMenu : MonoBehaviour
{
  public GameController gameController;
  public ChallengeButton challengeButtonPrefab;
  public ChallengeButton challengeButtonAttentionPrefab;
  public RectTransform content;
  public Animator bounceAnimator;
  public int[] gemAwards;
  public Text currentStarsText;
  public Text totalStarsText;
  private List<ChallengeButton> challengeButtons = new List<ChallengeButton> ();
  [HideInInspector]
  public float t;
  private Transform bounceTransform;
  private float bounceScale;
  private int _currentStars;

  /// <summary>
  /// Only the first button, built from the attention prefab, is checked. Setting the value resets
  /// that button's scale so that stopping mid-bounce doesn't leave it at a partial size.
  /// </summary>
  public bool attentionBounceEnabled {
    get {
      if (this.challengeButtons.Count > 0 && this.challengeButtons[0].attentionBounceAnimator != null)
        return this.challengeButtons[0].attentionBounceAnimator.enabled;
      return false;
    }
    set {
      if (this.challengeButtons.Count <= 0 || this.challengeButtons[0].attentionBounceAnimator == null)
        return;
      this.challengeButtons[0].attentionBounceAnimator.enabled = value;
      this.challengeButtons[0].attentionBounceAnimator.transform.localScale = Vector3.one;
    }
  }

  public int currentStars {
    get {
      return this._currentStars;
    }
  }

  public void SetUp()
  {
    GameObject page = null;
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      // A new page starts every 8 levels, and with 4 fixed columns each page holds two rows; for
      // example, level 9 opens the second page.
      if (index % 8 == 0)
      {
        page = new GameObject();
        page.transform.SetParent(this.content, false);
        GridLayoutGroup gridLayoutGroup = page.AddComponent<GridLayoutGroup>();
        gridLayoutGroup.cellSize = new Vector2(50f, 50f);
        gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
        gridLayoutGroup.constraintCount = 4;
        gridLayoutGroup.spacing = new Vector2(5f, 5f);
        gridLayoutGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        gridLayoutGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
      }
      ChallengeButton challengeButton = Instantiate(index == 0 ? this.challengeButtonAttentionPrefab : this.challengeButtonPrefab);
      this.challengeButtons.Add(challengeButton);
      challengeButton.transform.SetParent(page.transform, false);
      challengeButton.levelNumberText.text = (index + 1).ToString();
      challengeButton.pressedAction = this.ChallengeButtonPressed;
    }
    this.UpdateUI();
  }

  /// <summary>
  /// Relocks every unstarred level, then unlocks each locked level before the last starred one;
  /// only if that unlocks nothing does the level after it unlock. For example, [2,-1,1,0] becomes
  /// [2,-1,1,-1], then index 1 unlocks, giving [2,0,1,-1]. With nothing starred, level 0 unlocks.
  /// </summary>
  public void UpdateSettings()
  {
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      string name = Levels.masterLevelList[index].Method.Name;
      if (Settings.GetStarsForLevel(name) == 0)
        Settings.SetStarsForLevel(name, -1);
    }
    int lastStarredIndex = -1;
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      if (Settings.GetStarsForLevel(Levels.masterLevelList[index].Method.Name) > 0)
        lastStarredIndex = index;
    }
    int unlockedCount = 0;
    for (int index = 0; index < lastStarredIndex; ++index)
    {
      string name = Levels.masterLevelList[index].Method.Name;
      if (Settings.GetStarsForLevel(name) == -1)
      {
        Settings.SetStarsForLevel(name, 0);
        ++unlockedCount;
      }
    }
    ++lastStarredIndex;
    if (unlockedCount != 0 || lastStarredIndex >= Levels.masterLevelList.Length)
      return;
    Settings.SetStarsForLevel(Levels.masterLevelList[lastStarredIndex].Method.Name, 0);
  }

  public void UpdateUI()
  {
    this.UpdateSettings();
    for (int index = 0; index < this.challengeButtons.Count; ++index)
      this.challengeButtons[index].achievedStars = Settings.GetStarsForLevel(Levels.masterLevelList[index].Method.Name);
    this.UpdateStarCounts();
  }

  public void UpdateStarCounts()
  {
    this._currentStars = 0;
    for (int index = 0; index < this.challengeButtons.Count; ++index)
      this._currentStars += Mathf.Max(0, this.challengeButtons[index].achievedStars);
    this.currentStarsText.text = this._currentStars.ToString();
    this.totalStarsText.text = (this.challengeButtons.Count * 3).ToString();
  }

  /// <summary>
  /// Plays only the stars saved beyond what the button shows, the first at 0.3 s and each later one
  /// 1.15 s after it. For example, shown 0 and saved 2 gives stars at 0.3 s and 1.45 s, an unlock
  /// at 2.75 s if there is one, and the touch blocker cleared at 3.25 s, or at 2.6 s without an
  /// unlock.
  /// </summary>
  public void AnimateUI(int challengeIndex)
  {
    ChallengeButton challengeButton = this.challengeButtons[challengeIndex];
    int achievedStars = challengeButton.achievedStars;
    int starsForLevel = Settings.GetStarsForLevel(Levels.masterLevelList[challengeIndex].Method.Name);
    if (starsForLevel <= achievedStars)
      return;
    this.gameController.gameCanvas.invisibleTouchBlocker.SetActive(true);
    float delay = 0.3f;
    for (int index = achievedStars + 1; index <= starsForLevel; ++index)
    {
      // The copy is needed because the lambdas run later and would otherwise all read the loop
      // variable's final value.
      int starIndex = index;
      this.gameController.Delay(delay, () =>
      {
        challengeButton.achievedStars = starIndex;
        this.UpdateStarCounts();
        this.bounceTransform = challengeButton.achievedStarIcons[starIndex - 1].transform;
        this.bounceScale = 1.3f;
        this.bounceAnimator.Play("ChallengeMenuBounce");
        // gemAwards and challengeStarAudioSources are indexed by star number minus one, so each
        // needs an entry for every possible star.
        this.gameController.gameCanvas.AwardGems(this.gemAwards[starIndex - 1], 3f, this.gameController.gameCanvas.transform.TransformPoint(Vector3.zero), this.gameController.challengeStarAudioSources[starIndex - 1], null);
      });
      delay += 1.15f;
    }
    int levelIndex = -1;
    // Looks for the first locked level, but stops at an earlier unlocked level with no stars, so
    // an unlock is animated only when no unplayed level comes before it.
    for (int index = 0; index < this.challengeButtons.Count; ++index)
    {
      int stars = Settings.GetStarsForLevel(Levels.masterLevelList[index].Method.Name);
      if (stars == -1)
      {
        levelIndex = index;
        break;
      }
      if (stars == 0)
        break;
    }
    if (levelIndex >= 0)
    {
      delay += 0.15f;
      this.gameController.Delay(delay, () =>
      {
        this.challengeButtons[levelIndex].achievedStars = 0;
        this.gameController.buttonUnlockedAudioSource.Play();
        this.bounceTransform = this.challengeButtons[levelIndex].transform;
        this.bounceScale = 1.1f;
        this.bounceAnimator.Play("ChallengeMenuBounce");
      });
      delay += 0.5f;
    }
    this.gameController.Delay(delay, () => this.gameController.gameCanvas.invisibleTouchBlocker.SetActive(false));
  }

  public void Update()
  {
    if (this.bounceTransform == null)
      return;
    // With LerpUnclamped, t = 0 gives scale 1, t = 1 gives bounceScale, and values beyond that
    // range overshoot.
    float scale = Mathf.LerpUnclamped(1f, this.bounceScale, this.t);
    this.bounceTransform.localScale = new Vector3(scale, scale, 1f);
  }

  public void ChallengeButtonPressed(ChallengeButton challengeButton)
  {
    this.gameController.clickAudioSource.Play();
    // Buttons were added in level order, so the list position is the level index.
    this.gameController.SetChallengeIndex(this.challengeButtons.IndexOf(challengeButton));
  }
}
