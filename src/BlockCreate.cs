/*
 * Builds the hopping stage upward ahead of the player, one block per frame, until the next row y
 * reaches max. Rows get farther apart as the player climbs, and the prefab is chosen to match the
 * current spacing.
 */
using UnityEngine;

public class BlockCreate : MonoBehaviour {
  private Vector2 playery;
  public GameObject obj1;
  public GameObject obj2;
  public GameObject obj3;
  public GameObject obj4;
  public GameObject obj5;
  public GameObject obj6;
  public GameObject jumpBlock;

  /// <summary>
  /// y is the next row's height; max is how high rows are built; height is the spacing between
  /// rows.
  /// </summary>
  private float y = 0;
  private float max = 100;
  private float height = 1;

  void Start () {
  }
  
  void Update () {
    playery = GameObject.Find("Player").transform.position;
    // When the player passes max-50, rows are built another 100 higher; spacing grows by 0.5 up to
    // 3.5.
    if(playery.y > max - 50){
      if(height <= 3) height += 0.5f;
      max += 100;
    }
    if(y < max){ 
      // x is 0..18, so block x runs from -4.5 to 4.5 in 0.5 steps.
      float x = Random.Range(0, 19);
      float z = Random.Range(0, 19);
      // One value in 19 places a jump block instead.
      if(z == 5){
        Instantiate(jumpBlock, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
      }
      else{
        // Exact float checks hold because 0.5 steps are exact in binary.
        if(height == 1)  Instantiate(obj1, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
        if(height == 1.5f)Instantiate(obj2, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
        if(height == 2)Instantiate(obj3, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
        if(height == 2.5f)Instantiate(obj4, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
        if(height == 3)Instantiate(obj5, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
        if(height == 3.5f)Instantiate(obj6, new Vector2(x * 0.5f - 4.5f,  y - 3), Quaternion.identity);
      }
      y += height;
    }
  }
}
