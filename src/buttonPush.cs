/*
 * ButtonPush is a public no-argument method that loads the hoppingTitle scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonPush : MonoBehaviour {

  public void ButtonPush () {
    //タイトル画面へ
    SceneManager.LoadScene("hoppingTitle");
  }
  
  void Start () {

  }
  
  void Update () {

  }
}
