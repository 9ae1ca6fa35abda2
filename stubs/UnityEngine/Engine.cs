// Stand-in for the Unity engine: the life cycle that the engine runs (Engine, for the host), scene
// loading (Application), Time, PlayerPrefs, Debug, Random and Mathf. The engine's state belongs to the
// process; the host starts it afresh with Engine.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  /// <summary>
  /// The host's side of the engine: the build's scene list, loading and one frame at a time.
  /// </summary>
  public static class Engine
  {
    static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
    static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
    static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
    static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
    static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> doomed = new List<Object>();
    internal static int pendingLoad = -1;
    static bool laying;

    /// <summary>Hands in one scene of the build: its index, name and the code that lays it out.</summary>
    public static void AddScene(int index, string name, Action layout)
    {
      scenes[index] = new KeyValuePair<string, Action>(name, layout);
    }

    internal static int SceneIndex(string name) { return scenes.First(s => s.Value.Key == name).Key; }

    /// <summary>No objects, no saved prefs, normal time.</summary>
    public static void Reset()
    {
      foreach (var g in objects) Kill(g);
      objects.Clear();
      coroutines.Clear();
      touching.Clear();
      doomed.Clear();
      pendingLoad = -1;
      PlayerPrefs.DeleteAll();
      Time.timeScale = 1;
      AudioListener.volume = 1;
    }

    /// <summary>Active objects that are not destroyed, in the order they were made.</summary>
    public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy); }

    /// <summary>
    /// Destroys every object not kept by DontDestroyOnLoad, lays out the scene and wakes it.
    /// </summary>
    public static void LoadLevel(int index)
    {
      foreach (var g in objects.ToArray()) if (!Root(g).kept) Kill(g);
      objects.RemoveAll(g => g.destroyed);
      Application.loadedLevel = index;
      laying = true;
      try { scenes[index].Value(); }
      finally { laying = false; }
      foreach (var g in objects.ToArray()) Awake(g);
    }

    /// <summary>Makes a template for Instantiate: it is neither found nor run.</summary>
    public static GameObject Prefab(GameObject go)
    {
      foreach (var g in Tree(go)) { g.prefab = true; objects.Remove(g); }
      return go;
    }

    /// <summary>
    /// One frame: Start where due, Update, coroutines, trigger contacts, then destroys and a
    /// pending scene load.
    /// </summary>
    public static void Frame(float seconds)
    {
      Time.deltaTime = seconds * Time.timeScale;
      var scripts = Live().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
      foreach (var b in scripts)
        if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
      foreach (var b in scripts)
        if (b.started && Running(b)) Call(b, "Update");
      foreach (var co in coroutines.ToArray())
      {
        var www = co.Value.Current as WWW;
        if (!co.Key.destroyed && www != null && !www.isDone) continue;
        coroutines.Remove(co);
        if (!co.Key.destroyed) Step(co.Key, co.Value);
      }
      Triggers();
      foreach (var o in doomed.ToArray()) Kill(o);
      doomed.Clear();
      objects.RemoveAll(g => g.destroyed);
      if (pendingLoad >= 0)
      {
        int index = pendingLoad;
        pendingLoad = -1;
        LoadLevel(index);
      }
    }

    static bool Running(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

    internal static void Add(GameObject root)
    {
      objects.AddRange(Tree(root));
      Awake(root);
    }

    /// <summary>Awake, once, for each component of an active object whose scene is laid out.</summary>
    internal static void Awake(GameObject go)
    {
      if (laying || go.prefab || go.destroyed || !go.activeInHierarchy) return;
      foreach (var g in Tree(go).Where(g => g.activeInHierarchy).ToList())
        foreach (var c in g.components.ToArray())
          if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
    }

    static IEnumerable<GameObject> Tree(GameObject go)
    {
      yield return go;
      foreach (var child in go.transform.children.ToArray())
        foreach (var g in Tree(child.gameObject)) yield return g;
    }

    static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

    static void Kill(Object o)
    {
      var c = o as Component;
      if (c != null && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
      var go = o as GameObject ?? c.gameObject;
      go.transform.SetParent(null);
      foreach (var g in Tree(go))
      {
        g.destroyed = true;
        foreach (var part in g.components) part.destroyed = true;
      }
    }

    static void Call(Component c, string name)
    {
      string key = c.GetType().FullName + "." + name;
      MethodInfo m;
      if (!methods.TryGetValue(key, out m))
        methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
      if (m != null) Invoke(c, m, null);
    }

    /// <summary>As in the engine, an exception in a script is logged and the frame goes on.</summary>
    internal static void Invoke(Component c, MethodInfo m, object[] args)
    {
      try { m.Invoke(c, args); }
      catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) { Step(owner, routine); }

    static void Step(MonoBehaviour owner, IEnumerator routine)
    {
      try { if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine)); }
      catch (Exception e) { Console.Error.WriteLine(e); }
    }

    internal static List<Collider> Colliders() { return Live().SelectMany(g => g.components).OfType<Collider>().ToList(); }

    /// <summary>OnTriggerEnter to both objects when a box comes to overlap a trigger's box.</summary>
    static void Triggers()
    {
      var cols = Colliders();
      var now = new HashSet<Tuple<Collider, Collider>>();
      for (int i = 0; i < cols.Count; i++)
        for (int j = i + 1; j < cols.Count; j++)
        {
          Collider a = cols[i], b = cols[j];
          if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
          var pair = Tuple.Create(a, b);
          now.Add(pair);
          if (touching.Contains(pair)) continue;
          a.gameObject.SendMessage("OnTriggerEnter", b);
          b.gameObject.SendMessage("OnTriggerEnter", a);
        }
      touching = now;
    }
  }

  public static class Application
  {
    public static int loadedLevel { get; internal set; }
    /// <summary>Loads at the end of the frame.</summary>
    public static void LoadLevel(int index) { Engine.pendingLoad = index; }
    public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }
    public static void LoadLevelAsync(string name) { LoadLevel(name); }
  }

  public static class Time
  {
    /// <summary>The frame's length times timeScale.</summary>
    public static float deltaTime { get; internal set; }
    public static float timeScale = 1;
  }

  /// <summary>Saved values, kept for the process; an unset key gives 0 or "".</summary>
  public static class PlayerPrefs
  {
    static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
    static T Get<T>(string key, T unset) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : unset; }
    public static int GetInt(string key) { return Get(key, 0); }
    public static float GetFloat(string key) { return Get(key, 0f); }
    public static string GetString(string key) { return Get(key, ""); }
    public static void SetInt(string key, int value) { prefs[key] = value; }
    public static void SetFloat(string key, float value) { prefs[key] = value; }
    public static void SetString(string key, string value) { prefs[key] = value; }
    public static void DeleteAll() { prefs.Clear(); }
  }

  public static class Debug
  {
    /// <summary>One line on standard error, apart from what the host prints.</summary>
    public static void Log(object message) { Console.Error.WriteLine(message); }
  }

  public static class Random
  {
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) { return random.Next(min, max); }
  }

  public static class Mathf
  {
    public const float Rad2Deg = 57.29578f;
    public static float Round(float f) { return (float)Math.Round(f); }
    public static float MoveTowards(float current, float target, float maxDelta)
    {
      return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }
    public static float DeltaAngle(float current, float target)
    {
      float delta = (target - current) % 360;
      if (delta < 0) delta += 360;
      return delta > 180 ? delta - 360 : delta;
    }
  }
}
