/*
 * Launches each ball from the edge it spawned on toward the play area, with a random direction
 * whose force scales with BallSpawn.speed, and destroys it once it leaves a wider box.
 */
using UnityEngine;

public class BallMove : MonoBehaviour {
  private Rigidbody2D rb;
  private Vector2 Position;
  private float x;
  private float y;

  void Start () {
    int speed = BallSpawn.speed;
    // The int overload excludes its max, so speedx is 0..speed; speedy keeps the pair's length at
    // speed (speed 10, speedx 6 gives speedy 8).
    float speedx = Random.Range(0, speed+1);
		float speedy = Mathf.Sqrt(speed*speed-speedx*speedx);
    float signx = Random.Range(0, 2);
    float signy = Random.Range(0, 2);
    if(signx == 0) signx = -1;
    if(signy == 0) signy = -1;
    rb = GetComponent<Rigidbody2D>();
    Position = transform.position;
    x = Position.x;
    y = Position.y;
    // These edges match BallSpawn's spawn coordinates, so the sign is forced to point inward.
    if(x == -11)signx = 1;
    else if(x == 11)signx = -1;
    else if(y == -6)signy = 1;
    else if(y == 6)signy = -1;
    rb.AddForce(new Vector2 (signx*speedx*20, signy*speedy*20));
  }
  
  void Update () {
    Position = transform.position;
    x = Position.x;
    y = Position.y;

    if(x <= -14 || 14 <= x || y <= -10 || 10 <= y) Destroy (this.gameObject);
  }
}
