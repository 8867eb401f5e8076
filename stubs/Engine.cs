// Stand-in for the Unity engine: the loaded scene, its frame loop and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public static class Engine {
    // Each scene's builder by name; the start registers them.
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static List<GameObject> objects = new List<GameObject>();
    public static string scene;
    internal static string next;

    // The scene's objects go and the named builder makes the new ones.
    public static void Load(string name) {
      if (!scenes.ContainsKey(name)) {
        Console.WriteLine("no scene " + name);
        return;
      }
      objects.Clear();
      Physics2D.touching.Clear();
      next = null;
      scene = name;
      scenes[name]();
      Console.WriteLine("scene " + name);
    }

    // Start on each new script, Update on each, the physics step, then a load that was asked for.
    public static void Frame() {
      foreach (var b in Behaviours()) {
        if (b.started || b.destroyed) continue;
        b.started = true;
        Send(b, "Start");
      }
      foreach (var b in Behaviours()) if (b.started && !b.destroyed) Send(b, "Update");
      Physics2D.Step();
      if (next != null) Load(next);
    }

    static List<MonoBehaviour> Behaviours() {
      return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    // Sends a message to each script of the object that has a method of that name.
    internal static void Send(GameObject go, string message, object arg) {
      foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
    }

    static void Send(MonoBehaviour b, string message, params object[] args) {
      var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
  }
}

namespace UnityEngine.SceneManagement {
  public static class SceneManager {
    // The load happens at the frame's end.
    public static void LoadScene(string sceneName) {
      Engine.next = sceneName;
    }
  }
}
