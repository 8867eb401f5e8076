/*
 * Moves the player cursor to the mouse, clamped to the play area, and ends the virus game on a
 * trigger hit unless the star state makes it invincible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MousePosition : MonoBehaviour {

	private Vector3 pos;
  private Vector3 WorldPointPos;
  private int score;
  private float time = 0;
  private bool flag = true;

  void OnTriggerEnter2D(Collider2D collision) {
    if(flag){
      //ゲームオーバー
      PlayerPrefs.SetInt("nowVirus", score - 1);
      //ゲームオーバーの処理
      SceneManager.LoadScene("VirusScore");
    }
	}
  
  void Update () {

    score = BallSpawn.round;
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
    transform.position = WorldPointPos;

    int t = RoundScript.star;
    // star 1: opaque white and no game over; after 1.5 s it blinks in a 0.2 s cycle (visible
    // 1.5–1.6, hidden 1.6–1.7).
    if(t == 1)
    {
      time += Time.deltaTime;
      GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
      if(time >= 1.5f){
        if(time >= 1.6f) GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
        if(time >= 1.7f) time = 1.5f;
      }
      flag = false;
    }
    // star 2: green and vulnerable again; star 0 leaves the last color and flag as they were.
    if(t == 2){
      time = 0;
      GetComponent<SpriteRenderer>().color = new Color(0f,1f,0f,1f);
      flag = true;
    }
  }
}
