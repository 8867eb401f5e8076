/*
 * VirusPush is a public no-argument method that loads the VirusTitle scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class virusPush : MonoBehaviour {
  public void VirusPush () {
    //ウィルスゲームタイトル画面へ
    SceneManager.LoadScene("VirusTitle");
  }
  
  void Start () {

  }

  void Update () {

  }
}
