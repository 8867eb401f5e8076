/*
 * Sets the start prompt and loads the Virus scene while Space, Return or the left mouse button is
 * held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VirusTitle : MonoBehaviour {

  public Text virusTitle;
  
  void Start () {
    virusTitle.text = "エンターキーでスタート";
  }
  
  void Update () {

    // Held input counts too, not just a new press.
    if(Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return) || Input.GetMouseButton(0)){
      SceneManager.LoadScene("Virus");
    }
  }
}
