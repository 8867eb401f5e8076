/*
 * Sets the return hint text, and goes to the AllTitle scene while Escape is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ReturnText : MonoBehaviour {

  public Text returnText;
  
  void Start () {
    returnText.text = "エスケープキーで戻る";
  }
  
  void Update () {
    if(Input.GetKey(KeyCode.Escape)){
      SceneManager.LoadScene("AllTitle");
    }
  }
}
