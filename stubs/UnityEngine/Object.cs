// Stand-in for the Unity engine (UnityEngine, Unity 4's API): objects, game objects, components and
// transforms, with only the members that src/ and example/ call. Engine.cs runs their life cycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    string objectName;
    internal bool destroyed;

    public virtual string name { get { return objectName; } set { objectName = value; } }

    // A missing or destroyed object tests false and equals null, as in the engine.
    static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
    public static implicit operator bool(Object o) { return Alive(o); }
    public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    /// <summary>
    /// Equals compares references only, so a destroyed object's Equals(null) is false here. Unity's
    /// Equals, like its ==, treats a destroyed object as null.
    /// </summary>
    public override bool Equals(object o) { return ReferenceEquals(this, o); }
    public override int GetHashCode() { return base.GetHashCode(); }

    internal Object Copy() { return (Object)MemberwiseClone(); }

    /// <summary>
    /// Clones the whole hierarchy with its components; the clone's references into the original
    /// point at the copies.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      var source = original as GameObject ?? ((Component)original).gameObject;
      var map = new Dictionary<Object, Object>();
      GameObject copy = source.CloneTree(map, null);
      foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
      copy.name = source.name + "(Clone)";
      copy.transform.position = position;
      copy.transform.rotation = rotation;
      Engine.Add(copy);
      return map[original];
    }

    static void Remap(Component c, Dictionary<Object, Object> map)
    {
      for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
          object v = f.GetValue(c);
          Object o = v as Object, n;
          if (o is not null && map.TryGetValue(o, out n)) f.SetValue(c, n);
          var a = v as System.Array;
          if (a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) continue;
          a = (System.Array)a.Clone();
          for (int i = 0; i < a.Length; i++)
            if (a.GetValue(i) is Object e && map.TryGetValue(e, out n)) a.SetValue(n, i);
          f.SetValue(c, a);
        }
    }

    /// <summary>Takes effect at the end of the frame; destroying twice is harmless.</summary>
    public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

    public static void DontDestroyOnLoad(Object target)
    {
      (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }
  }

  public sealed class GameObject : Object
  {
    public string tag = "Untagged";
    public Transform transform;
    internal bool active = true, prefab, kept;
    internal List<Component> components = new List<Component>();

    public GameObject(string name) : this(name, true) { }

    internal GameObject(string name, bool register)
    {
      this.name = name;
      transform = new Transform { gameObject = this };
      components.Add(transform);
      if (register) Engine.Add(this);
    }

    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get { return active; } }
    public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

    /// <summary>
    /// Activating runs only those Awake calls that have not yet run. Unity also sends OnEnable on
    /// activation and OnDisable on deactivation, which this stub never calls.
    /// </summary>
    public void SetActive(bool value)
    {
      active = value;
      if (value) Engine.Awake(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
      var c = new T { gameObject = this };
      components.Add(c);
      Engine.Awake(this);
      return c;
    }

    public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

    /// <summary>
    /// Calls each component's method of that name with the value or, where it takes none,
    /// without it.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
      // A message that no component receives is ignored silently here, whereas Unity's SendMessage
      // by default logs an error.
      foreach (var c in components.ToArray())
      {
        var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null) Engine.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
      }
    }

    internal GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
    {
      var go = new GameObject(name, false) { tag = tag, active = active };
      map[this] = go;
      go.components.Clear();
      foreach (var c in components)
      {
        var copy = (Component)c.Copy();
        copy.gameObject = go;
        copy.awoken = copy.started = false;
        go.components.Add(copy);
        map[c] = copy;
      }
      go.transform = (Transform)map[transform];
      go.transform.children = new List<Transform>();
      go.transform.SetParent(parent);
      foreach (var child in transform.children) child.gameObject.CloneTree(map, go.transform);
      return go;
    }

    // Finding sees active objects only.
    public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
    public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
    public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
  }

  public class Component : Object
  {
    internal bool awoken, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    /// <summary>The AudioSource beside this component.</summary>
    public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
  }

  public class Behaviour : Component
  {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour
  {
    public void StartCoroutine(string methodName)
    {
      var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
    }
  }

  public class Transform : Component
  {
    Transform parentTransform;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);

    internal void SetParent(Transform value)
    {
      parentTransform?.children.Remove(this);
      parentTransform = value;
      value?.children.Add(this);
    }

    /// <summary>Setting the parent keeps the world position and rotation.</summary>
    public Transform parent
    {
      get { return parentTransform; }
      set { Vector3 p = position; Quaternion r = rotation; SetParent(value); position = p; rotation = r; }
    }

    public Vector3 position
    {
      // World positions ignore every parent's localScale, whereas in Unity a parent's scale also
      // stretches its children's offsets.
      get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
      set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }

    public Quaternion rotation
    {
      get { return parent == null ? localRotation : parent.rotation * localRotation; }
      set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
    public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
    public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
  }
}
