/*
 * Keeps the virus game's top-ten rounds in PlayerPrefs under Virus1..Virus10 and adds the latest
 * result from nowVirus. Start reads, merges, then shows and saves the list. Input returns to
 * AllTitle, or after 60 s to VirusTitle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VirusScore : MonoBehaviour {

  public Text virusText;

  // ランキングスコアを格納するための変数
  int tmpscore;
  int sort;
  int[] Score= new int[10];

  float time = 0.0f;

  void ScoreInput()
  {
    // 今回のスコアを取得
    tmpscore = PlayerPrefs.GetInt("nowVirus");
    Debug.Log("あなたのスコアはRound " + tmpscore + "です");

    // sort is the carried value; each rank it beats is pushed down a slot.
    sort = tmpscore;

    // SaveDataにはScore1〜10の数値が保存されているので、取得する
    for (int i = 0; i < 10; i++)
    {
      string st = "Virus" + (i + 1);
      Score[i] = PlayerPrefs.GetInt(st, 0);
    }
  }
  /// <summary>
  /// Worked example: ranks 5,3,0… and a new 4 end as 5,4,3,0…; the value carried out past rank 10
  /// is lost.
  /// </summary>
  void ScoreSort()
  {
    // Score自体はint[10]の配列になっているので、forで回す
    for (int i = 0; i < 10; i++)
    {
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
      // Text is appended, so Start sets it empty first.
      virusText.text += (i+1) + "位: Round " + Score[i] + "\n";
      string st = "Virus" + (i + 1);
      PlayerPrefs.SetInt(st, Score[i]);
    }
    // 自分の記録
    virusText.text += "あなたの記録: Round " + tmpscore + "\n";
  }

  // ランキングリセット用
  void ScoreInit()
  {
    // すべての保存データを削除
    for (int i = 0; i < 10; i++)
    {
      string st = "Virus" + (i + 1);
      PlayerPrefs.SetInt(st, 0);
    }
    PlayerPrefs.SetInt("nowVirus", 0);
  }
  
  void Start () {
    virusText.text = "";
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
      SceneManager.LoadScene("VirusTitle");
    }
  }
}
