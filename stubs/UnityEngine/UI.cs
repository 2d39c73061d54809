// Stand-in for the Unity engine, written for this project: the UI components that the game uses,
// and UnityEvent for a button's listeners. Nothing is laid out or drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  public class Text : MonoBehaviour
  {
    public string text = "";
  }

  public class Image : MonoBehaviour
  {
    public Color color = Color.white;
  }

  public class Button : MonoBehaviour
  {
    public class ButtonClickedEvent : UnityEvent { }

    public bool interactable = true;
    public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

    /// <summary>
    /// The event data is ignored here, unlike Unity, whose Button reacts only to the left pointer
    /// button.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
      if (isActiveAndEnabled && interactable)
        onClick.Invoke();
    }
  }

  public class GridLayoutGroup : MonoBehaviour
  {
    public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
    public enum Axis { Horizontal, Vertical }
    public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

    public Vector2 cellSize;
    public Vector2 spacing;
    public Corner startCorner;
    public Axis startAxis;
    public Constraint constraint;
    public int constraintCount;
  }
}

namespace UnityEngine.Events
{
  public delegate void UnityAction();

  public class UnityEvent
  {
    readonly List<UnityAction> listeners = new List<UnityAction>();

    public void AddListener(UnityAction call) { listeners.Add(call); }
    public void Invoke()
    {
      foreach (UnityAction listener in listeners.ToArray())
        listener();
    }
  }
}

namespace UnityEngine.EventSystems
{
  public class PointerEventData
  {
  }
}
