// Stand-in for the Unity engine's 2D physics: bodies under gravity and axis-aligned boxes that meet.
using System;
using System.Collections.Generic;

namespace UnityEngine {
  public class Rigidbody2D : Component {
    public Vector2 velocity;
    public float gravityScale = 1;

    // Mass 1: the force acts for one frame.
    public void AddForce(Vector2 force) {
      velocity.x += force.x * Time.deltaTime;
      velocity.y += force.y * Time.deltaTime;
    }
  }

  public class Collider2D : Behaviour {
    public bool isTrigger;
  }

  // A box of size on its object's position.
  public class BoxCollider2D : Collider2D {
    public Vector2 size = new Vector2(1, 1);
  }

  public class Collider : Component {
  }

  public class Collision2D {
    public GameObject gameObject;
  }

  static class Physics2D {
    // The pairs that overlapped at the last step.
    internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    // Moves the bodies, then sends the enter messages of the pairs that have just met.
    internal static void Step() {
      var boxes = new List<BoxCollider2D>();
      foreach (var o in Engine.objects) {
        foreach (var c in o.components) if (c is BoxCollider2D box && box.enabled) boxes.Add(box);
        var rb = o.GetComponent<Rigidbody2D>();
        if (rb == null) continue;
        rb.velocity.y -= 9.81f * rb.gravityScale * Time.deltaTime;
        if (rb.velocity.y < 0 && Resting(o)) rb.velocity.y = 0;
        o.transform.position.x += rb.velocity.x * Time.deltaTime;
        o.transform.position.y += rb.velocity.y * Time.deltaTime;
      }
      var met = new List<(BoxCollider2D, BoxCollider2D)>();
      var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
      var bodies = boxes.ConvertAll(b => b.GetComponent<Rigidbody2D>() != null);
      for (int i = 0; i < boxes.Count; i++) {
        for (int j = i + 1; j < boxes.Count; j++) {
          if (!bodies[i] && !bodies[j] || !Overlap(boxes[i], boxes[j])) continue;
          now.Add((boxes[i], boxes[j]));
          if (!touching.Contains((boxes[i], boxes[j]))) met.Add((boxes[i], boxes[j]));
        }
      }
      touching = now;
      foreach (var (a, b) in met) {
        if (a.isTrigger || b.isTrigger) {
          Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
          Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
          continue;
        }
        // A landing stops each body's vertical velocity.
        Stop(a);
        Stop(b);
        Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
        Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
      }
    }

    // A body that still touches a solid does not sink.
    static bool Resting(GameObject o) {
      foreach (var (a, b) in touching) {
        if (a.isTrigger || b.isTrigger || !a.enabled || !b.enabled) continue;
        if (a.gameObject == o || b.gameObject == o) return true;
      }
      return false;
    }

    static void Stop(BoxCollider2D box) {
      var rb = box.GetComponent<Rigidbody2D>();
      if (rb != null) rb.velocity.y = 0;
    }

    static bool Overlap(BoxCollider2D a, BoxCollider2D b) {
      var p = a.transform.position;
      var q = b.transform.position;
      return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
    }
  }
}
