/*
 * Sets the instruction label text once at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Introduction : MonoBehaviour {

		public Text inText;
  
  void Start () {
  	inText.text = "左右キー←→で移動\nエスケープキーで戻る";
  }
  
  void Update () {

  }
}
