// Stand-in for the Unity engine: the objects, values, input and services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
  public class Object {
    public string name;
    internal bool destroyed;

    // Takes a GameObject out of the scene, or one component off its object.
    public static void Destroy(Object obj) {
      // Destruction happens at once here, while Unity removes the object only after the current
      // frame's updates.
      obj.destroyed = true;
      if (obj is GameObject go) {
        Engine.objects.Remove(go);
        foreach (var c in go.components) c.destroyed = true;
      }
      else if (obj is Component c) c.gameObject.components.Remove(c);
    }

    // Clones a prefab into the scene with copies of its components; the clone keeps the prefab's name.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
      var copy = new GameObject(original.name);
      copy.tag = original.tag;
      copy.transform.position = position;
      foreach (var c in original.components) {
        var clone = (Component)c.MemberwiseClone();
        clone.gameObject = copy;
        copy.components.Add(clone);
      }
      return copy;
    }
  }

  public class GameObject : Object {
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();

    // A new object joins the loaded scene.
    public GameObject(string name) {
      this.name = name;
      transform = new Transform();
      transform.gameObject = this;
      Engine.objects.Add(this);
    }

    public T GetComponent<T>() {
      return components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component, new() {
      var c = new T();
      c.gameObject = this;
      components.Add(c);
      return c;
    }

    public bool CompareTag(string tag) {
      return this.tag == tag;
    }

    public static GameObject Find(string name) {
      return Engine.objects.Find(o => o.name == name);
    }
  }

  public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() {
      return gameObject.GetComponent<T>();
    }
  }

  public class Transform : Component {
    public Vector3 position;
    // Objects have no parents here, so each is its own root.
    public Transform root { get { return this; } }
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour {
    internal bool started;
  }

  public struct Vector2 {
    public float x;
    public float y;

    public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
    }

    public static Vector2 up { get { return new Vector2(0, 1); } }

    public static Vector2 operator *(Vector2 v, float f) {
      return new Vector2(v.x * f, v.y * f);
    }

    public static implicit operator Vector3(Vector2 v) {
      return new Vector3(v.x, v.y, 0);
    }

    public static implicit operator Vector2(Vector3 v) {
      return new Vector2(v.x, v.y);
    }
  }

  public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public override string ToString() {
      // Prints up to two decimals with trailing zeros dropped, as in (5, 3, 0), where Unity prints
      // a fixed number of decimals.
      return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
    }
  }

  public struct Quaternion {
    public static Quaternion identity { get { return new Quaternion(); } }
  }

  public struct Color {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a) {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }

    public override string ToString() {
      // Prints the floats as they are, as in RGBA(1, 1, 1, 1), where Unity prints three decimals.
      return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }
  }

  public static class Mathf {
    public static float Sqrt(float f) {
      return (float)Math.Sqrt(f);
    }
  }

  public static class Random {
    static System.Random random = new System.Random();

    // max is excluded.
    public static int Range(int min, int max) {
      return random.Next(min, max);
    }
  }

  // Each frame is 0.02 s, 50 frames a second.
  public static class Time {
    public const float deltaTime = 0.02f;
  }

  public enum KeyCode { Space, Return, Escape, RightArrow, LeftArrow }

  // Held keys, mouse button 0 and the mouse's pixel, as the start sets them.
  public static class Input {
    public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static bool mouseButton;
    public static Vector3 mousePosition;

    public static bool GetKey(KeyCode key) {
      return keys.Contains(key);
    }

    public static bool GetMouseButton(int button) {
      return button == 0 && mouseButton;
    }
  }

  public class Camera : Behaviour {
    // The scene's first camera.
    public static Camera main {
      // Any camera counts here, while Unity's Camera.main looks only for an enabled camera tagged
      // MainCamera.
      get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
    }

    // Orthographic: 100 pixels a unit on a 2400x1200 screen centred on the camera.
    public Vector3 ScreenToWorldPoint(Vector3 pixel) {
      var at = transform.position;
      return new Vector3(at.x + (pixel.x - 1200) / 100, at.y + (pixel.y - 600) / 100, at.z);
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }

  public class Sprite : Object {
  }

  public class AudioClip : Object {
  }

  public class SpriteRenderer : Component {
    public Sprite sprite;
    public Color color = new Color(1f, 1f, 1f, 1f);
  }

  public class AudioSource : Behaviour {
    public AudioClip clip;

    public void PlayOneShot(AudioClip clip) {
      Console.WriteLine("sound " + clip.name);
    }
  }

  // Kept in a text file in the working folder, a "key value" a line, so values outlive a run.
  public static class PlayerPrefs {
    const string file = "PlayerPrefs.txt";

    static Dictionary<string, int> Read() {
      var prefs = new Dictionary<string, int>();
      if (!File.Exists(file)) return prefs;
      foreach (var line in File.ReadAllLines(file)) {
        var pair = line.Split(' ');
        prefs[pair[0]] = int.Parse(pair[1]);
      }
      return prefs;
    }

    public static int GetInt(string key, int defaultValue = 0) {
      int value;
      return Read().TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value) {
      // Each call rereads the file and SetInt rewrites it at once, where Unity keeps values in
      // memory until PlayerPrefs.Save or quit.
      var prefs = Read();
      prefs[key] = value;
      File.WriteAllLines(file, prefs.Select(p => p.Key + " " + p.Value));
    }
  }
}

namespace UnityEngine.UI {
  public class Text : Component {
    public string text = "";
    public Color color = new Color(1f, 1f, 1f, 1f);
  }

  public class Slider : Component {
    public float value;
  }
}
