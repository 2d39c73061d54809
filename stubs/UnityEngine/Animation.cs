// Stand-in for the Unity engine, written for this project: an Animator that plays clips whose
// curves set a component's float or the object's active state, and whose events send messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Animator : Behaviour
  {
    [SerializeField]
    AnimationClip[] clips = new AnimationClip[0];
    AnimationClip playing;
    float time;

    // The stand-in's own: Unity keeps an Animator's clips in assets.
    public void SetClips(params AnimationClip[] clips) { this.clips = clips; }

    public void Play(string stateName) { Begin(clips.FirstOrDefault(c => c.name == stateName)); }

    internal override void OnEnableInternal() { Begin(clips.FirstOrDefault()); }

    void Begin(AnimationClip clip)
    {
      playing = clip;
      time = 0f;
    }

    internal void Step(float deltaTime)
    {
      AnimationClip clip = playing;
      if (clip == null)
        return;
      float from = time;
      time += deltaTime;
      bool ended = time >= clip.length;
      clip.SampleAnimation(gameObject, Mathf.Min(time, clip.length));
      foreach (AnimationEvent animationEvent in clip.events.ToArray())
      {
        if (animationEvent.time >= from && (animationEvent.time < time || ended))
          gameObject.SendMessage(animationEvent.functionName);
      }
      if (ended && playing == clip)
        playing = null;
    }
  }

  public class AnimationClip : Object
  {
    internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
    readonly List<(Type type, string propertyName, AnimationCurve curve)> curves = new List<(Type, string, AnimationCurve)>();

    public float length
    {
      get { return curves.Select(c => c.curve.keys.Last().time).Concat(events.Select(e => e.time)).DefaultIfEmpty(0f).Max(); }
    }

    public void AddEvent(AnimationEvent animationEvent) { events.Add(animationEvent); }

    // Only curves on the Animator's own object ("") are needed here.
    public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
    {
      curves.Add((type, propertyName, curve));
    }

    public void SampleAnimation(GameObject gameObject, float time)
    {
      foreach ((Type type, string propertyName, AnimationCurve curve) in curves)
      {
        float value = curve.Evaluate(time);
        if (type == typeof(GameObject) && propertyName == "m_IsActive")
          gameObject.SetActive(value != 0f);
        else
          type.GetField(propertyName).SetValue(gameObject.GetComponent(type), value);
      }
    }
  }

  public class AnimationEvent
  {
    public float time;
    public string functionName;
  }

  public class AnimationCurve
  {
    public Keyframe[] keys;

    public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

    // Keys have flat tangents, so each span eases in and out between its two values.
    public float Evaluate(float time)
    {
      if (time <= keys[0].time)
        return keys[0].value;
      for (int i = 1; i < keys.Length; ++i)
      {
        if (time <= keys[i].time)
        {
          float s = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
          return Mathf.LerpUnclamped(keys[i - 1].value, keys[i].value, s * s * (3f - 2f * s));
        }
      }
      return keys[keys.Length - 1].value;
    }
  }

  public struct Keyframe
  {
    public float time;
    public float value;

    public Keyframe(float time, float value) { this.time = time; this.value = value; }
  }
}
