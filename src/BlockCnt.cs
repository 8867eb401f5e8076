/*
 * Makes a block solid only while the player is at least 0.85 above it and not rising, so the
 * player can pass up through it and land on it.
 */
using UnityEngine;

public class BlockCnt : MonoBehaviour {

  private Vector2 playerPos;
  private Vector2 lastPlayerPos;

  void Start () {
    GetComponent<BoxCollider2D>().enabled = false;
    // Caching the position here lets the first Update compare against a real previous position.
    playerPos = GameObject.Find("Player").transform.position;
  }
  
  void Update () {
  	// Comparing with last frame's position tells whether the player is moving down.
  	lastPlayerPos = playerPos;
    playerPos = GameObject.Find("Player").transform.position;
    float Y1 = playerPos.y;
    float Y2 = this.transform.position.y;
    Y1 -= 0.85f;
    // Disabled every frame and enabled again only while both conditions hold.
    GetComponent<BoxCollider2D>().enabled = false;
    if(Y1 >= Y2 && playerPos.y <= lastPlayerPos.y){
			GetComponent<BoxCollider2D>().enabled = true;
		}
  }
}
