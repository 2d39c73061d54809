using System;
using UnityEngine;
using UnityEngine.UI;

public class GameCanvas : MonoBehaviour
{
  public GameController gameController;
  public GameObject invisibleTouchBlocker;
  public Text gemsText;

  public void Start()
  {
    this.gemsText.text = Settings.gems.ToString();
  }

  // position is where the gems would fly from; nothing is drawn here.
  public void AwardGems(int gems, float duration, Vector3 position, AudioSource sound, Action done)
  {
    Settings.gems += gems;
    this.gemsText.text = Settings.gems.ToString();
    sound.Play();
    if (done != null)
      this.gameController.Delay(duration, done);
  }
}
