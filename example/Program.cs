/*
 * Runs the game without a window: Main registers the scene builders, loads the scene named by the
 * first argument or AllTitle, then hands each line of standard input to Command until input ends.
 * Command splits a line on spaces and turns its first word into frames to step, key and mouse
 * state held in Input, a call to a button handler, or a printed dump of the scene. Each bad or
 * unknown command prints one line and changes nothing. The tests call Command directly, so its
 * printed lines are part of what they check.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part of loading the scenes and runs them frame by frame on commands
/// typed on standard input, one a line.
/// </summary>
public static class Program {

  public static void Main(string[] args) {
    Scenes.Register();
    Engine.Load(args.Length > 0 ? args[0] : "AllTitle");
    string line;
    while ((line = Console.ReadLine()) != null) Command(line);
  }

  public static void Command(string line) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) return;
    var arg = words.Length > 1 ? words[1] : "";
    switch (words[0]) {
      case "frames":
        int n = 1;
        // A count that is given but is not a number runs no frames; a negative count also runs
        // none, since the loop never starts.
        if (words.Length > 1 && !int.TryParse(arg, out n)) Console.WriteLine("bad number: " + arg);
        else for (int i = 0; i < n; i++) Engine.Frame();
        break;
      case "down":
      case "up":
        Press(arg, words[0] == "down");
        break;
      case "mouse":
        float x = 0, y = 0;
        // Both coordinates are needed, in screen pixels; on failure the whole line is echoed.
        if (words.Length < 3 || !float.TryParse(arg, out x) || !float.TryParse(words[2], out y)) {
          Console.WriteLine("bad number: " + line);
        }
        else Input.mousePosition = new Vector3(x, y, 0);
        break;
      case "push":
        Push(arg);
        break;
      case "show":
        Show();
        break;
      default:
        Console.WriteLine("unknown command: " + line);
        break;
    }
  }

  // Holds or lets go a key; Mouse is mouse button 0.
  static void Press(string name, bool down) {
    KeyCode key;
    if (name == "Mouse") Input.mouseButton = down;
    else if (!Enum.TryParse(name, out key) || !Enum.IsDefined(key)) Console.WriteLine("unknown key: " + name);
    else if (down) Input.keys.Add(key);
    else Input.keys.Remove(key);
  }

  // A button's click: the public handler on the scene's script that has it.
  static void Push(string handler) {
    foreach (var o in Engine.objects) {
      foreach (var c in o.components.OfType<MonoBehaviour>()) {
        // DeclaredOnly skips inherited methods, and only the first script in scene order that
        // declares the name is called.
        var method = c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        if (method == null) continue;
        method.Invoke(c, null);
        return;
      }
    }
    Console.WriteLine("no button: " + handler);
  }

  static void Show() {
    Console.WriteLine("scene " + Engine.scene);
    foreach (var o in Engine.objects) {
      var line = o.name + " " + o.transform.position;
      var text = o.GetComponent<Text>();
      if (text != null) line += " text \"" + text.text + "\" " + text.color;
      var slider = o.GetComponent<Slider>();
      if (slider != null) line += " value " + slider.value;
      var sprite = o.GetComponent<SpriteRenderer>();
      if (sprite != null) line += " sprite " + sprite.sprite.name + " " + sprite.color;
      Console.WriteLine(line);
    }
  }
}
