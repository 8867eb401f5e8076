/*
 * Sets the return hint label once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour {

  public Text returnText;
  
  void Start () {
    returnText.text = "スペースキーで戻る";
  }
  
  void Update () {

  }
}
