/*
 * Builds each scene by hand: Register maps scene names to builder methods, and Engine.Load calls
 * the matching one after clearing the previous objects. Builders create GameObjects, which join
 * the loaded scene when constructed, then attach the game scripts and wire their fields to Text
 * components and prefabs. Prefabs are built the same way and then taken out of the scene list.
 * They get no Start, Update or collisions and serve only as templates for Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts each scene together from the scripts, as the engine loads it; art and sounds are blank
/// placeholders, and only the objects that the scripts find or are handed are made.
/// </summary>
public static class Scenes {

  public static void Register() {
    // These keys are the names that Engine.Load and the tests ask for; a name not here makes Load
    // print a message and keep the current scene.
    Engine.scenes["AllTitle"] = AllTitle;
    Engine.scenes["hoppingTitle"] = HoppingTitle;
    Engine.scenes["hopping"] = Hopping;
    Engine.scenes["hoppingScore"] = HoppingScore;
    Engine.scenes["VirusTitle"] = VirusTitle;
    Engine.scenes["Virus"] = Virus;
    Engine.scenes["VirusScore"] = VirusScore;
    Engine.scenes["Ballz"] = Ballz;
  }

  static GameObject Make(string name, float x = 0, float y = 0) {
    var go = new GameObject(name);
    go.transform.position = new Vector3(x, y, 0);
    return go;
  }

  // An object kept out of the scene, for Instantiate.
  static GameObject Prefab(string name) {
    var go = new GameObject(name);
    // Taking it out of the list keeps the prefab's scripts from running and its collider out of
    // the physics step, while the object stays usable for cloning.
    Engine.objects.Remove(go);
    return go;
  }

  static void MainCamera() {
    var camera = new GameObject("Main Camera");
    camera.transform.position = new Vector3(0, 0, -10);
    camera.AddComponent<Camera>();
  }

  static void Return() {
    var back = Make("ReturnText");
    // The script and its Text share one object; the same pairing serves the hopping title, the
    // virus title and the Virus game.
    back.AddComponent<ReturnText>().returnText = back.AddComponent<Text>();
  }

  static void AllTitle() {
    var title = Make("TitleDescription");
    title.AddComponent<TitleDescription>().titleText = title.AddComponent<Text>();
    Make("HoppingButton").AddComponent<buttonPush>();
    Make("VirusButton").AddComponent<virusPush>();
  }

  static void HoppingTitle() {
    var title = Make("TitleScript");
    title.AddComponent<TitleScript>().titleText = title.AddComponent<Text>();
    Return();
  }

  static void Hopping() {
    MainCamera();
    var player = Make("Player", 0, -4.5f);
    var control = player.AddComponent<PlayerCnt>();
    control.wall = Prefab("wall");
    // A bounce starts at 10 a second and rises about 5, over the widest gap (3.5).
    control.flap = 500;
    control.scroll = 3;
    control.rightImage = new Sprite { name = "right" };
    control.leftImage = new Sprite { name = "left" };
    player.AddComponent<Rigidbody2D>();
    // The feet are 0.85 below the centre, as BlockCnt assumes.
    player.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.7f);
    player.AddComponent<SpriteRenderer>().sprite = control.rightImage;
    player.AddComponent<AudioSource>().clip = new AudioClip { name = "jump" };
    // The floor box spans y −6.5 to −5.5, so the player's feet start 0.15 above it and fall onto
    // it in the first frames.
    var floor = Make("Floor", 0, -6);
    floor.tag = "Floor";
    floor.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
    var create = Make("BlockCreate").AddComponent<BlockCreate>();
    // Every block kind is the same 1.5 by 0.2 box with a BlockCnt; only the name tells them apart.
    create.obj1 = Block("block1");
    create.obj2 = Block("block2");
    create.obj3 = Block("block3");
    create.obj4 = Block("block4");
    create.obj5 = Block("block5");
    create.obj6 = Block("block6");
    create.jumpBlock = Block("green-block");
    var intro = Make("Introduction");
    intro.AddComponent<Introduction>().inText = intro.AddComponent<Text>();
  }

  static GameObject Block(string name) {
    var block = Prefab(name);
    block.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.2f);
    block.AddComponent<BlockCnt>();
    return block;
  }

  static void HoppingScore() {
    var score = Make("ScoreScript");
    score.AddComponent<ScoreScript>().scoreText = score.AddComponent<Text>();
    var back = Make("ScoreText");
    back.AddComponent<ScoreText>().returnText = back.AddComponent<Text>();
  }

  static void VirusTitle() {
    var title = Make("VirusTitle");
    // global:: is needed because, inside Scenes, the builder method named VirusTitle hides the
    // class of that name; the same holds for VirusScore below.
    title.AddComponent<global::VirusTitle>().virusTitle = title.AddComponent<Text>();
    Return();
  }

  static void Virus() {
    MainCamera();
    var ball = Prefab("ball");
    ball.AddComponent<BallMove>();
    ball.AddComponent<Rigidbody2D>().gravityScale = 0;
    // Ball and cursor are triggers, so when they meet the physics step sends OnTriggerEnter2D
    // rather than a landing that stops velocity.
    Trigger(ball);
    Make("BallSpawn").AddComponent<BallSpawn>().obj = ball;
    var cursor = Make("Cursor");
    cursor.AddComponent<MousePosition>();
    cursor.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "cursor" };
    Trigger(cursor);
    Make("Slider").AddComponent<Slider>();
    var round = Make("RoundScript");
    var script = round.AddComponent<RoundScript>();
    round.AddComponent<AudioSource>().clip = new AudioClip { name = "round" };
    // Each of the three texts gets an object of its own, and the tests find them by these names.
    script.roundText = Make("RoundText").AddComponent<Text>();
    script.timeText = Make("TimeText").AddComponent<Text>();
    script.starText = Make("StarText").AddComponent<Text>();
    Return();
  }

  static void Trigger(GameObject go) {
    var box = go.AddComponent<BoxCollider2D>();
    box.size = new Vector2(0.5f, 0.5f);
    box.isTrigger = true;
  }

  static void VirusScore() {
    var score = Make("VirusScore");
    score.AddComponent<global::VirusScore>().virusText = score.AddComponent<Text>();
    var back = Make("VirusScoreText");
    back.AddComponent<VirusScoreText>().returnText = back.AddComponent<Text>();
  }

  // No script loads it; the start's argument does.
  static void Ballz() {
    MainCamera();
    for (int i = 0; i < 10; i++) {
      // x = i × 1.5 − 6.75 spaces the ten balls from −6.75 to 6.75; with the default 1 by 1 box,
      // neighbours keep a 0.5 gap and never overlap.
      var ball = Make("ball", i * 1.5f - 6.75f, 0);
      ball.AddComponent<BallzMove>();
      ball.AddComponent<BallzHit>();
      ball.AddComponent<Rigidbody2D>();
      ball.AddComponent<BoxCollider2D>();
    }
    Make("Floor", 0, -3).AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
    var number = Make("Number");
    number.AddComponent<Text>();
    number.AddComponent<Number>();
  }
}
