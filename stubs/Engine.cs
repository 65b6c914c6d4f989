// Stand-in for the Unity engine (not the real engine): only the members the game calls,
// plus a small PlayerLoop the host drives (Load, Frame, Clear) and Input.SimulateTouch
// for simulated taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
  public class Object {
    string objName;

    public string name {
      get { return NameOwner().objName; }
      set { NameOwner().objName = value; }
    }

    internal virtual Object NameOwner() {
      return this;
    }
  }

  public class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    readonly Transform ownTransform;

    public GameObject(string name) {
      this.name = name;
      ownTransform = new Transform();
      ownTransform.owner = this;
      components.Add(ownTransform);
      PlayerLoop.registry.Add(this);
    }

    public string tag { get; set; } = "Untagged";
    public Transform transform { get { return ownTransform; } }
    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get; private set; } = true;

    public bool activeInHierarchy {
      get {
        for (Transform t = ownTransform; t != null; t = t.parent) {
          if (!t.owner.activeSelf) return false;
        }
        return true;
      }
    }

    public void SetActive(bool value) {
      if (value == activeSelf) return;
      activeSelf = value;
      if (value && PlayerLoop.loaded) PlayerLoop.AwakeTree(this);
    }

    public T AddComponent<T>() where T : Component, new() {
      T c = new T();
      c.owner = this;
      components.Add(c);
      if (c is MonoBehaviour mb && PlayerLoop.loaded && activeInHierarchy) PlayerLoop.CallAwake(mb);
      return c;
    }

    public T GetComponent<T>() {
      foreach (Component c in components) {
        if (c is T t) return t;
      }
      return default(T);
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive) {
      List<T> found = new List<T>();
      Collect(this, includeInactive, found);
      return found.ToArray();
    }

    static void Collect<T>(GameObject go, bool includeInactive, List<T> found) {
      if (!includeInactive && !go.activeInHierarchy) return;
      foreach (Component c in go.components) {
        if (c is T t) found.Add(t);
      }
      foreach (Transform child in go.transform.children) Collect(child.owner, includeInactive, found);
    }
  }

  public class Component : Object {
    internal GameObject owner;

    internal override Object NameOwner() {
      return owner;
    }

    public GameObject gameObject { get { return owner; } }
    public Transform transform { get { return owner.transform; } }
    public string tag { get { return owner.tag; } set { owner.tag = value; } }

    public T GetComponent<T>() {
      return owner.GetComponent<T>();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive) {
      return owner.GetComponentsInChildren<T>(includeInactive);
    }
  }

  public class Behaviour : Component {
    public bool enabled { get; set; } = true;
  }

  public class MonoBehaviour : Behaviour {
    internal bool awoken, started;
  }

  public class Transform : Component, IEnumerable {
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Transform parent { get { return parentTransform; } }

    /// <summary>
    /// Only the parent link changes and localPosition is kept, so the world position moves with the
    /// new parent; Unity's SetParent(parent) keeps the world position by default.
    /// </summary>
    public void SetParent(Transform newParent) {
      bool wasActive = owner.activeInHierarchy;
      if (parentTransform != null) parentTransform.children.Remove(this);
      parentTransform = newParent;
      if (newParent != null) newParent.children.Add(this);
      if (!wasActive && PlayerLoop.loaded && owner.activeInHierarchy) PlayerLoop.AwakeTree(owner);
    }

    public Vector3 localPosition { get; set; }

    /// <summary>
    /// World position here is the parent's position plus localPosition, with no rotation or scale,
    /// whereas Unity applies the parent's rotation and scale.
    /// </summary>
    public Vector3 position {
      get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
      set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
    }

    public Vector3 eulerAngles { get; set; }
    public int childCount { get { return children.Count; } }

    public Transform GetChild(int index) {
      return children[index];
    }

    public IEnumerator GetEnumerator() {
      return children.ToArray().GetEnumerator();
    }
  }

  public class SpriteRenderer : Component {
    public Sprite sprite { get; set; }
    public Color32 color { get; set; } = new Color32(255, 255, 255, 255);
    public bool enabled { get; set; } = true;
  }

  public class TextMesh : Component {
    public string text { get; set; } = "";
    public Color32 color { get; set; } = new Color32(255, 255, 255, 255);
  }

  public class BoxCollider2D : Behaviour {
    public Vector2 size { get; set; } = new Vector2(1, 1);
    public Vector2 offset { get; set; }
  }

  public class AudioSource : Behaviour {
    /// <summary>
    /// The body is empty, so no sound plays, unlike Unity's AudioSource.Play.
    /// </summary>
    public void Play() {
    }
  }

  public class Camera : Behaviour {
    public float orthographicSize { get; set; } = 5f;

    /// <summary>
    /// This checks the tag and whether the object is active but ignores the Camera's own enabled
    /// flag, while Unity returns the first enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main {
      get {
        foreach (GameObject go in PlayerLoop.registry) {
          if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
          Camera cam = go.GetComponent<Camera>();
          if (cam != null) return cam;
        }
        return null;
      }
    }

    float UnitsPerPixel() {
      return 2f * orthographicSize / Screen.height;
    }

    /// <summary>
    /// This always maps as an orthographic camera with no rotation, unlike Unity, which uses the
    /// camera's projection and rotation.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 screen) {
      Vector3 cam = transform.position;
      float u = UnitsPerPixel();
      return new Vector3(cam.x + (screen.x - Screen.width / 2f) * u,
                         cam.y + (screen.y - Screen.height / 2f) * u,
                         cam.z + screen.z);
    }

    public Vector3 WorldToScreenPoint(Vector3 world) {
      Vector3 cam = transform.position;
      float u = UnitsPerPixel();
      return new Vector3((world.x - cam.x) / u + Screen.width / 2f,
                         (world.y - cam.y) / u + Screen.height / 2f,
                         world.z - cam.z);
    }
  }

  public class Sprite : Object {
  }

  public struct Color32 {
    public byte r, g, b, a;

    public Color32(byte r, byte g, byte b, byte a) {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }

  public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
    }

    public static Vector2 zero { get { return new Vector2(0, 0); } }

    public static implicit operator Vector3(Vector2 v) {
      return new Vector3(v.x, v.y, 0);
    }

    public static implicit operator Vector2(Vector3 v) {
      return new Vector2(v.x, v.y);
    }
  }

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public Vector3(float x, float y) : this(x, y, 0) {
    }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

    public static Vector3 operator +(Vector3 a, Vector3 b) {
      return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b) {
      return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float f) {
      return new Vector3(a.x * f, a.y * f, a.z * f);
    }
  }

  public static class Random {
    static readonly System.Random rng = new System.Random();

    public static int Range(int min, int max) {
      return max <= min ? min : rng.Next(min, max);
    }

    public static float Range(float min, float max) {
      // rng.Next() is in [0, int.MaxValue - 1], so t covers [0, 1] inclusive
      double t = rng.Next() / (double)(int.MaxValue - 1);
      return (float)(min + (max - min) * t);
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.Error.WriteLine(message == null ? "Null" : message.ToString());
    }
  }

  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

  public struct Touch {
    public Vector2 position { get; set; }
    public TouchPhase phase { get; set; }
  }

  public static class Input {
    static Touch? touch;

    /// <summary>
    /// Only one simulated touch can exist, and it lasts one frame, while Unity reports every real
    /// touch.
    /// </summary>
    public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

    public static Touch GetTouch(int index) {
      if (!touch.HasValue || index != 0) throw new ArgumentOutOfRangeException(nameof(index));
      return touch.Value;
    }

    // Stand-in hook: one Began touch, seen by the Updates of the next frame.
    public static void SimulateTouch(Vector2 screenPosition) {
      touch = new Touch { position = screenPosition, phase = TouchPhase.Began };
    }

    internal static void ClearTouch() {
      touch = null;
    }
  }

  public struct RaycastHit2D {
    public Transform transform { get; internal set; }
    public BoxCollider2D collider { get; internal set; }
    public float distance { get; internal set; }

    public static implicit operator bool(RaycastHit2D hit) {
      return hit.collider != null;
    }
  }

  public static class Physics2D {
    /// <summary>
    /// Only BoxCollider2D boxes are tested, as axis-aligned rectangles with no rotation, scale or
    /// layer mask, while Unity tests every 2D collider type.
    /// </summary>
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
      float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
      Vector2 dir = len > 0 ? new Vector2(direction.x / len, direction.y / len) : Vector2.zero;
      BoxCollider2D best = null;
      float bestDist = 0, bestZ = 0;
      foreach (GameObject go in PlayerLoop.registry) {
        if (!go.activeInHierarchy) continue;
        foreach (Component c in go.components) {
          if (!(c is BoxCollider2D box) || !box.enabled) continue;
          float dist;
          if (!Hit(box, origin, dir, len > 0, out dist)) continue;
          float z = go.transform.position.z;
          if (best == null || dist < bestDist || (dist == bestDist && z < bestZ)) {
            best = box;
            bestDist = dist;
            bestZ = z;
          }
        }
      }
      if (best == null) return default(RaycastHit2D);
      return new RaycastHit2D { transform = best.transform, collider = best, distance = bestDist };
    }

    static bool Hit(BoxCollider2D box, Vector2 o, Vector2 d, bool isRay, out float dist) {
      Vector3 p = box.transform.position;
      float cx = p.x + box.offset.x, cy = p.y + box.offset.y;
      float hx = box.size.x / 2f, hy = box.size.y / 2f;
      float minX = cx - hx, maxX = cx + hx, minY = cy - hy, maxY = cy + hy;
      dist = 0;
      if (o.x >= minX && o.x <= maxX && o.y >= minY && o.y <= maxY) return true;
      if (!isRay) return false;
      float tMin = 0, tMax = float.PositiveInfinity;
      if (!Slab(o.x, d.x, minX, maxX, ref tMin, ref tMax)) return false;
      if (!Slab(o.y, d.y, minY, maxY, ref tMin, ref tMax)) return false;
      dist = tMin;
      return true;
    }

    static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax) {
      if (d == 0) return o >= min && o <= max;
      float t1 = (min - o) / d, t2 = (max - o) / d;
      if (t1 > t2) {
        float s = t1;
        t1 = t2;
        t2 = s;
      }
      tMin = Math.Max(tMin, t1);
      tMax = Math.Min(tMax, t2);
      return tMin <= tMax;
    }
  }

  public static class Resources {
    public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// This reads the .png file names from a disk folder and makes empty Sprites named after them,
    /// with any other type giving an empty array. Unity loads real assets from the build.
    /// </summary>
    public static T[] LoadAll<T>(string path) where T : Object {
      string dir = Path.Combine(root, path);
      if (!typeof(T).IsAssignableFrom(typeof(Sprite)) || !Directory.Exists(dir)) return new T[0];
      return Directory.GetFiles(dir, "*.png")
        .Select(f => Path.GetFileNameWithoutExtension(f))
        .OrderBy(n => n, StringComparer.Ordinal)
        .Select(n => (T)(Object)new Sprite { name = n })
        .ToArray();
    }
  }

  public static class Application {
    public static string persistentDataPath { get; set; } = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CaseSimulator2");

    public static void OpenURL(string url) {
      // The URL is only printed to standard output, not opened as Unity does.
      Console.WriteLine("Opening " + url);
    }
  }

  public static class Screen {
    /// <summary>
    /// Width and height are fixed values, not the real display size as in Unity.
    /// </summary>
    public static int width { get { return 1080; } }
    public static int height { get { return 1920; } }
    /// <summary>
    /// The value is stored but has no effect, while in Unity it controls screen dimming.
    /// </summary>
    public static int sleepTimeout { get; set; }
  }

  public static class SleepTimeout {
    public const int NeverSleep = -1;
  }

  public static class Time {
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
  }

  // Stand-in only: the host builds the scene, then calls Load once and Frame per frame.
  public static class PlayerLoop {
    internal static readonly List<GameObject> registry = new List<GameObject>();
    internal static bool loaded;
    static readonly Dictionary<Type, MethodInfo[]> methodCache = new Dictionary<Type, MethodInfo[]>();
    const int AwakeIdx = 0, StartIdx = 1, UpdateIdx = 2;
    static readonly string[] methodNames = { "Awake", "Start", "Update" };

    public static IEnumerable<GameObject> objects { get { return registry; } }

    public static void Load() {
      loaded = true;
      // index loops: an Awake may create objects or add components (those awaken at once)
      for (int i = 0; i < registry.Count; i++) {
        GameObject go = registry[i];
        for (int j = 0; j < go.components.Count; j++) {
          if (go.components[j] is MonoBehaviour mb && !mb.awoken && go.activeInHierarchy) CallAwake(mb);
        }
      }
    }

    public static void Frame(float deltaTime) {
      Time.deltaTime = deltaTime;
      Time.time += deltaTime;
      bool startedAny;
      do {
        startedAny = false;
        for (int i = 0; i < registry.Count; i++) {
          GameObject go = registry[i];
          for (int j = 0; j < go.components.Count; j++) {
            if (!(go.components[j] is MonoBehaviour mb)) continue;
            if (!mb.awoken || mb.started || !mb.enabled || !go.activeInHierarchy) continue;
            mb.started = true;
            startedAny = true;
            Call(mb, StartIdx);
          }
        }
      } while (startedAny);
      List<MonoBehaviour> snapshot = new List<MonoBehaviour>();
      foreach (GameObject go in registry) {
        foreach (Component c in go.components) {
          if (c is MonoBehaviour mb && mb.started) snapshot.Add(mb);
        }
      }
      foreach (MonoBehaviour mb in snapshot) {
        if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, UpdateIdx);
      }
      DG.Tweening.DOTween.Update(deltaTime);
      Input.ClearTouch();
    }

    public static void Clear() {
      registry.Clear();
      loaded = false;
      Time.deltaTime = 0;
      Time.time = 0;
      DG.Tweening.DOTween.Clear();
      Input.ClearTouch();
    }

    // Awakes the behaviours of go and its descendants that are active in the hierarchy.
    internal static void AwakeTree(GameObject go) {
      if (!go.activeInHierarchy) return;
      for (int j = 0; j < go.components.Count; j++) {
        if (go.components[j] is MonoBehaviour mb && !mb.awoken && go.activeInHierarchy) CallAwake(mb);
      }
      foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
    }

    internal static void CallAwake(MonoBehaviour mb) {
      mb.awoken = true;
      Call(mb, AwakeIdx);
    }

    static void Call(MonoBehaviour mb, int which) {
      MethodInfo m = Methods(mb.GetType())[which];
      if (m == null) return;
      try {
        m.Invoke(mb, null);
      } catch (TargetInvocationException e) {
        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
      }
    }

    static MethodInfo[] Methods(Type type) {
      MethodInfo[] found;
      if (methodCache.TryGetValue(type, out found)) return found;
      found = new MethodInfo[methodNames.Length];
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
      for (int i = 0; i < methodNames.Length; i++) {
        for (Type t = type; t != null && t != typeof(MonoBehaviour) && found[i] == null; t = t.BaseType) {
          found[i] = t.GetMethod(methodNames[i], flags, null, Type.EmptyTypes, null);
        }
      }
      methodCache[type] = found;
      return found;
    }
  }
}

namespace UnityEngine.SceneManagement {
  /// <summary>
  /// This class has no members, unlike Unity's SceneManager.
  /// </summary>
  public static class SceneManager {
  }
}
