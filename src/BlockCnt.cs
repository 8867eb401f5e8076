using UnityEngine;

/// <summary>
/// One-way platform: the collider is on only while the player is falling and its point is at least
/// 0.85 above the block.
/// </summary>
public class BlockCnt : MonoBehaviour {

  private Vector2 tmp1;
  private Vector2 tmp3;

  void Start () {
    GetComponent<BoxCollider2D>().enabled = false;
    tmp1 = GameObject.Find("Player").transform.position;
  }
  
  void Update () {
  	// tmp3 keeps last frame's player position, so comparing it with tmp1 tells whether the player
  	// is moving down.
  	tmp3 = tmp1;
    tmp1 = GameObject.Find("Player").transform.position;
		Vector2 Block = this.transform.position;
    float Y1 = tmp1.y;
    float Y2 = Block.y;
    // Offset from the player's centre down to roughly its feet.
    Y1 -= 0.85f;
    GetComponent<BoxCollider2D>().enabled = false;
    if(Y1 >= Y2 && tmp1.y <= tmp3.y){
			GetComponent<BoxCollider2D>().enabled = true;
		}
  }
}
