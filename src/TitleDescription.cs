/*
 * Sets the title hint label once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleDescription : MonoBehaviour {

  public Text titleText;
  
  void Start () {
    titleText.text = "クリックでゲーム選択";
  }
  
  void Update () {

  }
}
