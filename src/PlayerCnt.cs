/*
 * Drives the hopping game's player: steering with arrow keys, bouncing on landings, wrapping at
 * the sides, and moving the camera up. It spawns side walls ahead and ends the run when the player
 * falls below the camera band. judge is set in Update from last frame's motion and read in the
 * collision handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerCnt : MonoBehaviour {
  public GameObject wall;
	public float flap;
	public float scroll;
    private Rigidbody2D rb2d;
    private float direction = 0;//進む方向
    private Vector2 Position;
    private float cameray = -10;//カメラのy座標比較用
    private float newcameray = 0;//現在のカメラのy座標
    /// <summary>
    /// Walls first spawn when the player passes y 20, then every 50 units.
    /// </summary>
    private float wally = 20;//壁の生成するy座標
    private Vector3 CameraPosition;
    private Vector2 lastPosition;//前フレームのポジション
    private bool judge = false;
    SpriteRenderer MainSpriteRenderer;
    public Sprite rightImage;
    public Sprite leftImage;
    
   AudioSource sound1;

  void Start () {
    //画像呼び出し
    MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    sound1         = GetComponent<AudioSource>();
    rb2d = GetComponent<Rigidbody2D>();
    Position = transform.position;
    lastPosition = Position;
  }

  //当たり判定、ジャンプ用
  void OnCollisionEnter2D(Collision2D other){
		// Green blocks always bounce, even while rising.
		if(other.gameObject.name == "green-block"){
      sound1.PlayOneShot(sound1.clip);
      rb2d.AddForce(Vector2.up * flap);
    }
    else if(judge)//ジャンプ中の通常ジャンプを無効化
    {
      if (other.gameObject.CompareTag("Floor"))
      {
        rb2d.AddForce(Vector2.up * flap * 0.5f);
      }
      sound1.PlayOneShot(sound1.clip);
      rb2d.AddForce(Vector2.up * flap);
    }
    judge = false;
    // cameray tracks the highest landing plus one.
    if(cameray < Position.y + 1) cameray = Position.y + 1;
  }
  
  void Update () {
    if(Input.GetKey(KeyCode.Escape)){
      SceneManager.LoadScene("AllTitle");
    }
    lastPosition = Position;
    Position = transform.position;

    //画面外に行くとスコア画面へ
    if(Position.y < cameray - 5){
      PlayerPrefs.SetInt("nowScore", (int)Position.y + 4);
      SceneManager.LoadScene("hoppingScore");
    }

    newcameray = GameObject.Find("Main Camera").transform.position.y;
    // The camera only moves up, 0.2 per frame, until it reaches cameray.
    if(newcameray < cameray) GameObject.Find("Main Camera").transform.position = new Vector3(0, newcameray+ 0.2f, -10);
    
    //壁を生成
    if(wally < Position.y){
      wally += 50;
      Instantiate(wall, new Vector2(8.5f, wally), Quaternion.identity);
      Instantiate(wall, new Vector2(-8.5f, wally), Quaternion.identity);
    }

    //画面左右外に行くと反対動
    var x = 5.5f;
    // Wrapping happens on the cached Position, so it takes effect only when Position is written
    // back below.
    if(x < Position.x) Position.x = -x;
    if(Position.x < -x) Position.x = x;

    if(Input.GetKey(KeyCode.RightArrow))
    {
      MainSpriteRenderer.sprite = rightImage;
      direction = 1;
    }
    else if(Input.GetKey(KeyCode.LeftArrow))
    {
      direction = -1;
      MainSpriteRenderer.sprite = leftImage;
    }
    else
    {
    }
    transform.position = Position;
    rb2d.velocity = new Vector2(scroll * direction, rb2d.velocity.y);
    judge = false;
    if(lastPosition.y > Position.y)
    {
      judge = true;
    }
  }
}
