/*
 * Shows the hit counter BallzHit.number as text every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class Number : MonoBehaviour {
  private GameObject parent;
  private int num;

  void Start () {
    parent = transform.root.gameObject;
    Debug.Log("Parent:" + parent.name);
  }
  
  void Update () {
    num = BallzHit.number;
    GetComponent<Text>().text = "" + num;
  }
}
