using System;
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

  public bool attentionBounceEnabled {
    get {
      if (this.challengeButtons.Count > 0 && (UnityEngine.Object) this.challengeButtons[0].attentionBounceAnimator != (UnityEngine.Object) null)
        return ((Behaviour) this.challengeButtons[0].attentionBounceAnimator).enabled;
      return false;
    }
    set {
      if (this.challengeButtons.Count <= 0 || !((UnityEngine.Object) this.challengeButtons[0].attentionBounceAnimator != (UnityEngine.Object) null))
        return;
      ((Behaviour) this.challengeButtons[0].attentionBounceAnimator).enabled = value;
      ((Component) this.challengeButtons[0].attentionBounceAnimator).gameObject.transform.localScale = Vector3.one;
    }
  }

  public int currentStars {
    get {
      return this._currentStars;
    }
  }

  public void SetUp()
  {
    GameObject gameObject = (GameObject) null;
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      // A new grid page of 4 columns is started every 8 levels, so each page holds two rows.
      if (index % 8 == 0)
      {
        gameObject = new GameObject();
        gameObject.transform.SetParent((Transform) this.content, false);
        GridLayoutGroup gridLayoutGroup = gameObject.gameObject.AddComponent<GridLayoutGroup>();
        gridLayoutGroup.cellSize = new Vector2(50f, 50f);
        gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
        gridLayoutGroup.constraintCount = 4;
        gridLayoutGroup.spacing = new Vector2(5f, 5f);
        gridLayoutGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        gridLayoutGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
      }
      // Only the first level uses the attention prefab, and the attentionBounceEnabled property
      // reads button 0 for that reason.
      ChallengeButton challengeButton = UnityEngine.Object.Instantiate<ChallengeButton>(index == 0 ? this.challengeButtonAttentionPrefab : this.challengeButtonPrefab);
      this.challengeButtons.Add(challengeButton);
      ((Component) challengeButton).transform.SetParent(gameObject.transform, false);
      challengeButton.levelNumberText.text = (index + 1).ToString();
      challengeButton.pressedAction = new Action<ChallengeButton>(this.ChallengeButtonPressed);
    }
    this.UpdateUI();
  }

  public void UpdateSettings()
  {
    // Stars per level use -1 for locked, 0 for unlocked but unplayed, and 1 to 3 for earned stars.
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      string name = Levels.masterLevelList[index].Method.Name;
      if (Settings.GetStarsForLevel(name) == 0)
        Settings.SetStarsForLevel(name, -1);
    }
    // Index of the last level with at least one star, or -1 if none has any.
    int num1 = -1;
    for (int index = 0; index < Levels.masterLevelList.Length; ++index)
    {
      if (Settings.GetStarsForLevel(Levels.masterLevelList[index].Method.Name) > 0)
        num1 = index;
    }
    int num2 = 0;
    // Every level before the furthest starred one gets unlocked, so a skipped level can still be
    // played.
    for (int index = 0; index < num1; ++index)
    {
      string name = Levels.masterLevelList[index].Method.Name;
      if (Settings.GetStarsForLevel(name) == -1)
      {
        Settings.SetStarsForLevel(name, 0);
        ++num2;
      }
    }
    // With no starred level at all, this makes index 0 the one to unlock, so the first level is
    // always open.
    ++num1;
    // The next level after the furthest starred one opens only when no earlier gap was filled
    // above, so at most one new kind of unlock happens per pass.
    if (num2 != 0 || num1 >= Levels.masterLevelList.Length)
      return;
    Settings.SetStarsForLevel(Levels.masterLevelList[num1].Method.Name, 0);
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
    // Each level can give at most 3 stars.
    this.totalStarsText.text = (this.challengeButtons.Count * 3).ToString();
  }

  public void AnimateUI(int challengeIndex)
  {
    ChallengeButton challengeButton = this.challengeButtons[challengeIndex];
    int achievedStars = challengeButton.achievedStars;
    // Settings holds the newly saved count while the button still shows the old one, and that
    // difference is what gets animated.
    int starsForLevel = Settings.GetStarsForLevel(Levels.masterLevelList[challengeIndex].Method.Name);
    if (starsForLevel <= achievedStars)
      return;
    // Touches stay blocked until the last delayed step below switches the blocker off again.
    this.gameController.gameCanvas.invisibleTouchBlocker.SetActive(true);
    // The first star appears after 0.3 s and each further one 1.15 s later; going from 0 to 3
    // stars fires at 0.3, 1.45 and 2.6 s.
    float num1 = 0.3f;
    for (int index = achievedStars + 1; index <= starsForLevel; ++index)
    {
      // A copy of the loop variable is taken so each delayed lambda keeps its own star number.
      int starIndex = index;
      this.gameController.Delay(num1, (Action) (() =>
      {
        challengeButton.achievedStars = starIndex;
        this.UpdateStarCounts();
        this.bounceTransform = challengeButton.achievedStarIcons[starIndex - 1].transform;
        this.bounceScale = 1.3f;
        this.bounceAnimator.Play("ChallengeMenuBounce");
        // gemAwards and challengeStarAudioSources are indexed by star number minus one, so each
        // needs at least three entries.
        this.gameController.gameCanvas.AwardGems(this.gemAwards[starIndex - 1], 3f, ((Component) this.gameController.gameCanvas).transform.TransformPoint(Vector3.zero), this.gameController.challengeStarAudioSources[starIndex - 1], null);
      }));
      num1 += 1.15f;
    }
    // The search stops at the first locked level; an unlocked but unplayed level met first means
    // nothing new opened.
    int levelIndex = -1;
    for (int index = 0; index < this.challengeButtons.Count; ++index)
    {
      int starsForLevel1 = Settings.GetStarsForLevel(Levels.masterLevelList[index].Method.Name);
      if (starsForLevel1 == -1)
      {
        levelIndex = index;
        break;
      }
      if (starsForLevel1 == 0)
        break;
    }
    if (levelIndex >= 0)
    {
      num1 += 0.15f;
      this.gameController.Delay(num1, (Action) (() =>
      {
        this.challengeButtons[levelIndex].achievedStars = 0;
        this.gameController.buttonUnlockedAudioSource.Play();
        this.bounceTransform = ((Component) this.challengeButtons[levelIndex]).transform;
        this.bounceScale = 1.1f;
        this.bounceAnimator.Play("ChallengeMenuBounce");
      }));
      num1 += 0.5f;
    }
    this.gameController.Delay(num1, (Action) (() => this.gameController.gameCanvas.invisibleTouchBlocker.SetActive(false)));
  }

  public void Update()
  {
    if (!((UnityEngine.Object) this.bounceTransform != (UnityEngine.Object) null))
      return;
    // t is driven by the bounce animation; LerpUnclamped lets it overshoot past bounceScale.
    float num = Mathf.LerpUnclamped(1f, this.bounceScale, this.t);
    this.bounceTransform.localScale = new Vector3(num, num, 1f);
  }

  public void ChallengeButtonPressed(ChallengeButton challengeButton)
  {
    this.gameController.clickAudioSource.Play();
    this.gameController.SetChallengeIndex(this.challengeButtons.IndexOf(challengeButton));
  }
}
