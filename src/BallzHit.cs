/*
 * Counts down the shared static number on each 2D collision; Number shows it on screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BallzHit : MonoBehaviour {
  
  public static int number = 10;

  void Start () {

  }
  
  void Update () {

  }
  
  void OnCollisionEnter2D(Collision2D coll) {
    number--;
    // Destroy(this) removes only this component, not the GameObject.
    if(number == 0) Destroy(this);
    Debug.Log("hit");
  }

  void OnTriggerEnter(Collider other) {
    Debug.Log("ok");
  }

  void OnTriggerEnter2D(Collider2D other) {
    Debug.Log("ok");
  }

}
