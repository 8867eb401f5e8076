/*
 * Shows the round banner during BallSpawn's break and runs the invincibility timer. star is 0 when
 * ready, 1 when invincible and 2 when recharging, and MousePosition reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoundScript : MonoBehaviour {
  
  public Text roundText;
  public Text timeText;
  public Text starText;
  public static int star = 0;

	private float time = 0.0f;
  private float starTime = 0.0f;
  private float healTime = 10f;
  private AudioSource sound1;
  private int flag = 1;
  private Slider slider;

  void Start () {
    sound1 = GetComponent<AudioSource>();
    slider = GameObject.Find("Slider").GetComponent<Slider>();
    starText.text = "スペースキーで" + 3 + "秒間無敵状態";
    slider.value = 1;
    // Static, so a game that ended mid-recharge would pass it on; each game starts ready.
    star = 0;
  }
  
  void Update () {

    int t = BallSpawn.n;
    
    // n ≥ 10 means break; the banner and sound come after 3 s of it, and flag keeps the sound to
    // once per break.
    if(t >= 10){
			time += Time.deltaTime;
      if(time >= 3)
      {
        if(flag == 1){
          sound1.PlayOneShot(sound1.clip);
          flag = 0;
        }
        roundText.text = "Round " + (t - 10);
      }
    }else{
      flag = 1;
      roundText.text = "";
			time = 0;
    }
    
    // && binds tighter than ||, so Space starts it with no starTime check and mouse only when
    // starTime is 0.
    if(Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0) && starTime == 0){
      star = 1;
    }

    //星発動時は無敵
    if(star != 0){
      //無敵時間を測る
      starTime += Time.deltaTime;
      if(starTime < 3)
      {
        // With healTime 10 this is (3 - starTime)/3, so the bar drains from 1 to 0; starTime 1.5
        // gives 0.5.
        slider.value = (healTime - starTime -7) / 3;
      }
      if(starTime >= 3)
      {
      GameObject.Find("StarText").GetComponent<Text>().color = new Color(0.5f,0.5f,0.5f,1f);
      star = 2;
      }
      if(3 <= starTime && starTime <= healTime+3){
        // The whole seconds left until ready: starTime 4.2 gives 8.
        int timef = (int)(healTime+3 - starTime);
        timeText.text = "後" + timef + "秒で回復";
        slider.value = (starTime - 3) / healTime;
      }

      //10秒たったら戻る
      if(starTime > healTime+3){
        GameObject.Find("StarText").GetComponent<Text>().color = new Color(0,1f,0f,1f);
        timeText.text = "";
        star = 0;
        starTime = 0;
      }
    }
  }
}
