/*
 * Shows one level's button in the challenge menu. Setting achievedStars turns on that many star
 * icons and locks the button at -1, and a click hands the button itself to pressedAction, which is
 * read only at click time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeButton : MonoBehaviour
{
  public Text levelNumberText;
  public GameObject[] achievedStarIcons;
  public Animator attentionBounceAnimator;
  public Action<ChallengeButton> pressedAction;
  private int _achievedStars;

  public int achievedStars {
    get {
      return this._achievedStars;
    }
    set {
      this._achievedStars = value;
      for (int index = 0; index < this.achievedStarIcons.Length; ++index)
        this.achievedStarIcons[index].SetActive(index < value);
      // -1 marks a locked level.
      this.GetComponent<Button>().interactable = value != -1;
    }
  }

  public void Awake()
  {
    this.GetComponent<Button>().onClick.AddListener(() => this.pressedAction(this));
  }
}
