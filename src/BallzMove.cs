/*
 * Pushes the object upward once at start, then each frame turns the mouse position into world
 * coordinates clamped to x -12..12 and y -5..5.
 */
using UnityEngine;

public class BallzMove : MonoBehaviour {

	private Vector3 pos;
	private Vector3 WorldPointPos;
  private Rigidbody2D rb;

  void Start () {
    rb = GetComponent<Rigidbody2D> ();
    // AddForce is applied once, so the object gets a single upward impulse.
    rb.AddForce (new Vector2(0, 500));
  }
  
  void Update () {
	    pos = Input.mousePosition;
	    WorldPointPos = Camera.main.ScreenToWorldPoint(pos);
	    if(WorldPointPos.x <= -12)
	    {
	        WorldPointPos.x = -12;
	    }
	    else if(WorldPointPos.x >= 12)
	    {
	        WorldPointPos.x = 12;
	    }
	    if(WorldPointPos.y <= -5)
	    {
	        WorldPointPos.y = -5;
	    }
	    else if(WorldPointPos.y >= 5)
	    {
	        WorldPointPos.y = 5;
	    }
	    WorldPointPos.z = 0;
  }
}
