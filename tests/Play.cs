using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens a scene through the start's builders, as a fresh run with nothing held, and feeds it the
/// start's commands.
/// </summary>
static class Play {
  static StringWriter output;

  public static void Open(string scene) {
    BallzHit.number = 10;
    Input.keys.Clear();
    Input.mouseButton = false;
    Input.mousePosition = new Vector3(0, 0, 0);
    output = new StringWriter();
    System.Console.SetOut(output);
    Scenes.Register();
    Engine.Load(scene);
  }

  public static void NoPrefs() {
    File.Delete("PlayerPrefs.txt");
  }

  public static void Do(params string[] commands) {
    foreach (var command in commands) Program.Command(command);
  }

  public static string TextOf(string name) {
    return GameObject.Find(name).GetComponent<Text>().text;
  }

  // Where a ranking goes on a key, and after a minute untouched.
  public static void Leaves(string scene, string key, string timeout) {
    Open(scene);
    Do("frames 1", "down " + key, "frames 1");
    Assert.Equal("AllTitle", Engine.scene);
    Open(scene);
    Do("frames 2990");
    Assert.Equal(scene, Engine.scene);
    Do("frames 20");
    Assert.Equal(timeout, Engine.scene);
  }

  // The lines printed since the scene was opened that read so.
  public static int Printed(string line) {
    return output.ToString().Split('\n').Count(l => l == line);
  }
}
