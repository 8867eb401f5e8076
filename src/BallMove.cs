using UnityEngine;

/// <summary>
/// Launches a ball from an edge at speed BallSpawn.speed, pointed into the field, and removes it
/// once it leaves.
/// </summary>
public class BallMove : MonoBehaviour {
  private Rigidbody2D rb;
  private Vector2 Position;
  private float x;
  private float y;

  void Start () {
    int speed = BallSpawn.speed;
    // Horizontal part 0..speed, with the vertical part making the vector length speed.
    float x = Random.Range(0, speed+1);
		float y = Mathf.Sqrt(speed*speed-x*x);
    float startx1 = Random.Range(0, 2);
    float startx2 = Random.Range(0, 2);
    if(startx1 == 0) startx1 = -1;
    if(startx2 == 0) startx2 = -1;
    rb = GetComponent<Rigidbody2D>();
    Position = transform.position;
    this.x = Position.x;
    this.y = Position.y;
    // Balls on an edge are pointed inward; corner spawns follow the x test.
    if(this.x == -11)startx1 = 1;
    else if(this.x == 11)startx1 = -1;
    else if(this.y == -6)startx2 = 1;
    else if(this.y == 6)startx2 = -1;
    rb.AddForce(new Vector2 (startx1*x*20, startx2*y*20));
  }
  
  void Update () {
    Position = transform.position;
    x = Position.x;
    y = Position.y;

    // Cull bounds are wider than the spawn edges (±11, ±6), so new balls are not culled at once.
    if(x <= -14 || 14 <= x || y <= -10 || 10 <= y) Destroy (this.gameObject);
  }
}
