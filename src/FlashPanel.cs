/*
 * Tints the image and activates the panel, storing a callback that FlashPanelMidpoint later
 * invokes, so Flash must come first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FlashPanel : MonoBehaviour
{
  public Image image;
  private Action midpointAction;

  public void Flash(Color color, Action midpointAction)
  {
    this.image.color = color;
    this.midpointAction = midpointAction;
    this.gameObject.SetActive(true);
  }

  public void FlashPanelMidpoint()
  {
    this.midpointAction();
  }
}
