// Stand-in for the Unity engine, written for this project: objects, GameObjects, components and
// MonoBehaviour's messages, with Instantiate cloning a hierarchy the way Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    string _name = "";
    internal bool destroyed;

    public virtual string name { get { return _name; } set { _name = value; } }

    // A destroyed object equals null, as in Unity.
    static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
    public static bool operator ==(Object a, Object b)
    {
      if (IsNull(a) || IsNull(b))
        return IsNull(a) && IsNull(b);
      return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object other) { return ReferenceEquals(this, other); }
    public override int GetHashCode() { return base.GetHashCode(); }

    /// <summary>
    /// Destruction happens at once in this stub, with OnDestroy and removal from the scene done
    /// before Destroy returns, unlike Unity, which waits until the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
      if (IsNull(obj))
        return;
      obj.OnDestroyInternal();
      obj.destroyed = true;
    }

    internal virtual void OnDestroyInternal() { }

    // Clones the whole GameObject that the original is or belongs to, and returns the counterpart.
    public static T Instantiate<T>(T original) where T : Object
    {
      var map = new Dictionary<object, object>();
      Clone(original as GameObject ?? ((Component)(Object)original).gameObject, map);
      return (T)map[original];
    }

    static void Clone(GameObject original, Dictionary<object, object> map)
    {
      GameObject root = CreateCopies(original, null, map);
      root.name = original.name + "(Clone)";
      foreach (KeyValuePair<object, object> pair in map)
      {
        if (pair.Key is Component from && !(from is Transform))
          CopyFields(from, (Component)pair.Value, map);
      }
      root.Activate();
    }

    static GameObject CreateCopies(GameObject original, Transform parent, Dictionary<object, object> map)
    {
      var copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
      copy._activeSelf = original._activeSelf;
      map[original] = copy;
      map[original.transform] = copy.transform;
      copy.transform._parent = parent;
      if (parent != null)
        parent.children.Add(copy.transform);
      copy.transform.localPosition = original.transform.localPosition;
      copy.transform.localRotation = original.transform.localRotation;
      copy.transform.localScale = original.transform.localScale;
      foreach (Component component in original.components.Skip(1))
      {
        // New instances, so field initialisers run; the fields are copied once all copies exist.
        var added = (Component)Activator.CreateInstance(component.GetType(), true);
        copy.Attach(added);
        if (component is Behaviour behaviour)
          ((Behaviour)added)._enabled = behaviour._enabled;
        map[component] = added;
      }
      foreach (Transform child in original.transform.children)
        CreateCopies(child.gameObject, copy.transform, map);
      return copy;
    }

    static void CopyFields(Component from, Component to, Dictionary<object, object> map)
    {
      for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
      {
        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
          // Unity serialises public and [SerializeField] fields, and never delegates.
          if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || typeof(Delegate).IsAssignableFrom(field.FieldType))
            continue;
          field.SetValue(to, Remap(field.GetValue(from), map));
        }
      }
    }

    /// <summary>
    /// A List or a serializable class in a field is shared with the original in this stub, unlike
    /// Unity, whose clone gets its own copy; only arrays are copied here.
    /// </summary>
    static object Remap(object value, Dictionary<object, object> map)
    {
      if (value is Object && map.TryGetValue(value, out object mapped))
        return mapped;
      if (value is Array array)
      {
        var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
        for (int i = 0; i < array.Length; ++i)
          copy.SetValue(Remap(array.GetValue(i), map), i);
        return copy;
      }
      return value;
    }
  }

  public class GameObject : Object
  {
    internal readonly List<Component> components = new List<Component>();
    internal bool _activeSelf = true;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name, params Type[] components)
    {
      this.name = name;
      Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
      Engine.objects.Add(this);
      foreach (Type type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform)))
        AddComponent(type);
    }

    public Transform transform { get { return (Transform)components[0]; } }
    public GameObject gameObject { get { return this; } }

    public bool activeSelf { get { return _activeSelf; } }
    public bool activeInHierarchy
    {
      get { return _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    internal void Attach(Component component)
    {
      component.gameObject = this;
      components.Add(component);
    }

    public Component AddComponent(Type type)
    {
      var component = (Component)Activator.CreateInstance(type, true);
      Attach(component);
      if (activeInHierarchy)
        component.OnBecameActive();
      return component;
    }
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

    /// <summary>
    /// Deactivating calls no OnDisable in this stub, unlike Unity, which sends OnDisable to each
    /// enabled script that goes inactive.
    /// </summary>
    public void SetActive(bool value)
    {
      if (_activeSelf == value)
        return;
      bool wasActive = activeInHierarchy;
      _activeSelf = value;
      if (!wasActive && activeInHierarchy)
        Activate();
    }

    // Awake and OnEnable for the components that this object's activation woke up, each object
    // before its children.
    internal void Activate()
    {
      if (!activeInHierarchy)
        return;
      foreach (Component component in components.ToArray())
        component.OnBecameActive();
      foreach (Transform child in transform.children.ToArray())
        child.gameObject.Activate();
    }

    /// <summary>
    /// A message that no script has is ignored here, unlike Unity, whose SendMessage by default
    /// logs an error when nothing receives it.
    /// </summary>
    public void SendMessage(string methodName)
    {
      foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
        behaviour.Call(methodName);
    }

    internal override void OnDestroyInternal()
    {
      foreach (Transform child in transform.children.ToArray())
        Destroy(child.gameObject);
      foreach (Component component in components.ToArray())
        Destroy(component);
      if (transform.parent != null)
        transform.parent.children.Remove(transform);
      Engine.objects.Remove(this);
    }
  }

  public class Component : Object
  {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

    internal virtual void OnBecameActive() { }

    internal override void OnDestroyInternal()
    {
      // Destroying a Transform on its own is accepted here and leaves it equal to null on a living
      // object, unlike Unity, which refuses and logs an error.
      if (!gameObject.destroyed && !(this is Transform))
        gameObject.components.Remove(this);
    }
  }

  public class Behaviour : Component
  {
    internal bool _enabled = true;

    public bool enabled
    {
      get { return _enabled; }
      set
      {
        if (_enabled == value)
          return;
        _enabled = value;
        // Setting enabled to false calls no OnDisable in this stub, unlike Unity.
        if (value && gameObject.activeInHierarchy)
          OnEnableInternal();
      }
    }

    internal bool isActiveAndEnabled { get { return _enabled && !destroyed && gameObject.activeInHierarchy; } }

    internal override void OnBecameActive()
    {
      if (_enabled)
        OnEnableInternal();
    }

    internal virtual void OnEnableInternal() { }
  }

  public class MonoBehaviour : Behaviour
  {
    bool awoken;
    internal bool started;

    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    // Calls the message's method when this script has one, looked up once per type.
    internal void Call(string message)
    {
      var key = (GetType(), message);
      if (!messages.TryGetValue(key, out MethodInfo method))
        messages[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
      method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    internal override void OnBecameActive()
    {
      if (!awoken)
      {
        awoken = true;
        Call("Awake");
      }
      base.OnBecameActive();
    }

    internal override void OnDestroyInternal()
    {
      if (awoken)
        Call("OnDestroy");
      base.OnDestroyInternal();
    }
  }

  public class Transform : Component
  {
    internal Transform _parent;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition = Vector3.zero;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public int childCount { get { return children.Count; } }
    public Transform GetChild(int index) { return children[index]; }

    public Transform parent
    {
      get { return _parent; }
      set { SetParent(value, true); }
    }

    public void SetParent(Transform parent, bool worldPositionStays)
    {
      Vector3 position = this.position;
      Quaternion rotation = this.rotation;
      Vector3 scale = lossyScale;
      bool wasActive = gameObject.activeInHierarchy;
      if (_parent != null)
        _parent.children.Remove(this);
      _parent = parent;
      if (parent != null)
        parent.children.Add(this);
      if (worldPositionStays)
      {
        localPosition = parent == null ? position : parent.InverseTransformPoint(position);
        localRotation = parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
        Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
        localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
      }
      if (!wasActive)
        gameObject.Activate();
    }

    public Vector3 position
    {
      get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
      set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
      get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
    }

    Vector3 lossyScale
    {
      get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
    }

    public Vector3 TransformPoint(Vector3 point)
    {
      point = localPosition + localRotation * Vector3.Scale(localScale, point);
      return _parent == null ? point : _parent.TransformPoint(point);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
      if (_parent != null)
        point = _parent.InverseTransformPoint(point);
      point = Quaternion.Inverse(localRotation) * (point - localPosition);
      return new Vector3(point.x / localScale.x, point.y / localScale.y, point.z / localScale.z);
    }
  }

  public class RectTransform : Transform
  {
  }
}
