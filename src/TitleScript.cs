/*
 * Sets the start prompt and loads the hopping scene while Space, Return or the left mouse button
 * is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScript : MonoBehaviour {

  public Text titleText;
  
  void Start () {
    titleText.text = "エンターキーでスタート";
  }
  
  void Update () {

    // GetKey and GetMouseButton report held input, not just the first press.
    if(Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return) || Input.GetMouseButton(0)){
      SceneManager.LoadScene("hopping");
    }
  }
}
