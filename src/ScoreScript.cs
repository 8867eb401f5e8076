/*
 * Keeps a top-ten list of heights in PlayerPrefs under Score1..Score10 and adds the latest run
 * from nowScore. Start reads, merges and shows the list in that order; Display also saves it back.
 * Input returns to AllTitle, or after 60 s to hoppingTitle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreScript : MonoBehaviour {

  public Text scoreText;

  // ランキングスコアを格納するための変数
  int tmpscore;
  int sort;
  int[] Score= new int[10];

  float time = 0.0f;

  void ScoreInput()
  {
    // 今回のスコアを取得
    tmpscore = PlayerPrefs.GetInt("nowScore");
    Debug.Log("あなたのスコアは" + tmpscore + "mです");

    // sort carries the value being placed as ScoreSort walks down the ranks.
    sort = tmpscore;

    // SaveDataにはScore1〜10の数値が保存されているので、取得する
    for(int i=0; i<10; i++)
    {
      string st = "Score" + (i+1);
      Score[i] = PlayerPrefs.GetInt(st, 0);
    }
  }
  /// <summary>
  /// Worked example: ranks 50,30,10,0… and a new 40 end as 50,40,30,10,0…, and the last value
  /// carried out is dropped.
  /// </summary>
  void ScoreSort()
  {
    // Score自体はint[10]の配列になっているので、forで回す
    for(int i=0;i<10;i++){
      // 最初はScore[0]になる。更新する度にScore[1]、Score[2]、と変わっていく。
      // 10位変更されたら処理が終わり。
      // ランキングと自分のスコアを比較して、自分のスコアの方が
      // 大きい場合はスコアを入れ替える処理を行う
      if (sort > Score[i])
      {
        // sortを退避(10位の値を保存しておく)
        int swp = sort;
        // 10位を1位に変更する
        sort = Score[i];
        // 退避処理(今回の記録を次の順位に繰り下げる)
        Score[i] = swp;
      }
    }
  }
  void Display()
  {
    // Displayメソッドなので、とにかく表示のみ行う
    // ランキング表示
    for (int i = 0; i < 10; i++)
    {
      // Text is appended, so Start clears it before Display runs.
      scoreText.text += (i + 1) + "位: " + Score[i] + "m\n";

      string st = "Score" + (i+1);
      PlayerPrefs.SetInt(st, Score[i]);
    }
    // 自分の記録
    scoreText.text += "あなたの記録: " + tmpscore + "m";
  }

  // ランキングリセット用
  void ScoreInit()
  {
    // すべての保存データを削除
    for(int i=0;i<10;i++)
    {
      string st = "Score" + (i+1);
      PlayerPrefs.SetInt(st, 0);
    }
    PlayerPrefs.SetInt("nowScore", 0);
  }
  
  void Start () {
    scoreText.text = "";
    // 今回のスコアを取得
    ScoreInput();
    // ランキングに入っているのかを確認
    ScoreSort();
    // 表示
    Display();
  }
  
  void Update () {
    if(Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return) || Input.GetMouseButton(0)){
      SceneManager.LoadScene("AllTitle");
    }
    //60s経ったら勝手に画面閉じる
    time += Time.deltaTime;
    if(time >= 60){
      Debug.Log("1分が経過したのでタイトル画面に戻しました");
      SceneManager.LoadScene("hoppingTitle");
    }
  }
}
