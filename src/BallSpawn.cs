/*
 * Runs the virus game's rounds through shared statics: a 5-second break, then 10 seconds of
 * spawning balls at random edges, more often and faster each round. n doubles as the spawn counter
 * and the break marker read by RoundScript, round is read by MousePosition for the score, and
 * speed is read by BallMove.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BallSpawn : MonoBehaviour {

  public static int round = 1;
	public static int n = 1;
  public static int speed = 10;
  public GameObject obj;
  private bool f = false;
  private int count = 6;

  private float time = 10;

  void Start () {
    // Statics outlive scenes; reset here so each game starts at round 1 and the first speed.
    round = 1;
    n = 1;
    speed = 10;
  }
  
  void Update () {
    if(n == 0)
    {
      // Int Range excludes 5, so k picks one of four edges.
      float k = Random.Range(1, 5);
      if(k == 1){
        float a = Random.Range(-6, 7);
        Instantiate(obj, new Vector2 (-11, a), Quaternion.identity);
      }
      if(k == 2){
        float a = Random.Range(-6, 7);
        Instantiate(obj, new Vector2(11, a), Quaternion.identity);
      }
      if(k == 3){
        float a = Random.Range(-11, 12);
        Instantiate(obj, new Vector2(a, -6), Quaternion.identity);
      }
      if(k == 4){
        float a = Random.Range(-11, 12);
        Instantiate(obj, new Vector2(a, 6), Quaternion.identity);
      }
    }

    time += Time.deltaTime;
    // During play a ball spawns every count frames; count shrinks by one per round from 6 down to
    // 2.
    if(++n == count) n = 0;
    if(time >= 10){
      // n >= 10 marks the break; RoundScript shows n-10 as the round number.
      n = 10 + round;
    }
    // time starts at 10, so a game opens with a break: 10–15 is the break and 0–10 is play.
    if(time >= 15){
      if(count == 2)
      {
        // The first round at count 2 only sets f; each round after that raises speed by one.
        if(f)speed++;
        f = true;
      }
      if(count > 2)count--;
      round ++;
      time = 0;
      n = 0;
    }
  }
}
