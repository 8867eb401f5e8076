/*
 * Plays the hopping scene through Program.Command and checks movement, block laying, bouncing, the
 * camera, the fall that ends a game and the ranking kept in PlayerPrefs. The helpers set things up
 * by hand: Bounce steps frames until the player moves up, Over sets the player at rest just above
 * a fresh block, and Rank rebuilds the saved table before the score scene's first frame. Several
 * tests destroy BlockCreate first, so only the blocks they place exist.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HoppingTests {

  static GameObject OpenHopping() {
    Play.Open("hopping");
    return GameObject.Find("Player");
  }

  // Runs frames until the player rises, and gives its upward speed.
  static float Bounce(GameObject player) {
    var rb = player.GetComponent<Rigidbody2D>();
    // Gives up after 30 frames and then returns the last vertical speed, which is not positive.
    for (int i = 0; i < 30 && rb.velocity.y <= 0; i++) Play.Do("frames 1");
    return rb.velocity.y;
  }

  // Puts the player at rest with its feet 0.15 over a new block.
  static GameObject Over(GameObject player, GameObject prefab, float y) {
    var block = Object.Instantiate(prefab, new Vector3(0, y, 0), Quaternion.identity);
    player.transform.position = new Vector3(0, y + 1, 0);
    player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    return block;
  }

  static BlockCreate Create() {
    return GameObject.Find("BlockCreate").GetComponent<BlockCreate>();
  }

  [Fact]
  public void ArrowKeysSetAKeptDirectionAndThePlayerWraps() {
    var player = OpenHopping();
    var rb = player.GetComponent<Rigidbody2D>();
    var sprite = player.GetComponent<SpriteRenderer>();
    Play.Do("frames 1");
    Assert.Equal("左右キー←→で移動\nエスケープキーで戻る", Play.TextOf("Introduction"));
    // The key is held for one frame only; the speed it sets is still there a frame after release.
    Play.Do("down RightArrow", "frames 1", "up RightArrow", "frames 1");
    Assert.Equal(3, rb.velocity.x);
    Assert.Equal("right", sprite.sprite.name);
    player.transform.position.x = 5.6f;
    Play.Do("frames 1");
    // Expected: the wrap point −5.5, plus the 3 × 0.02 = 0.06 that the physics step adds after
    // Update in the same frame.
    Assert.Equal(-5.5 + 0.06, player.transform.position.x, 3);
    Play.Do("down LeftArrow", "frames 1", "up LeftArrow", "frames 1");
    Assert.Equal(-3, rb.velocity.x);
    Assert.Equal("left", sprite.sprite.name);
    player.transform.position.x = -5.6f;
    Play.Do("frames 1");
    Assert.Equal(5.5 - 0.06, player.transform.position.x, 3);
  }

  [Fact]
  public void BlocksAreLaidUpToALimitThatGrowsWithTheGapAsThePlayerClimbs() {
    var player = OpenHopping();
    Play.Do("frames 120");
    var blocks = Engine.objects.Where(o => o.GetComponent<BlockCnt>() != null).ToList();
    // After 120 frames, 100 blocks lie one unit apart from y −3 upward, on half-unit x steps
    // within ±4.5.
    Assert.Equal(100, blocks.Count);
    for (int i = 0; i < 100; i++) {
      var at = blocks[i].transform.position;
      Assert.Equal(i - 3, at.y);
      Assert.InRange(at.x, -4.5f, 4.5f);
      Assert.Equal(0, at.x * 2 % 1);
      Assert.Contains(blocks[i].name, new[] { "block1", "green-block" });
    }
    // Each frame that the player is past the limit less 50, the gap grows by 0.5 up to 3.5.
    player.transform.position.y = 1000;
    Play.Do("frames 7");
    var added = Engine.objects.Where(o => o.GetComponent<BlockCnt>() != null).Skip(100).ToList();
    // Gaps are 1, 1.5, 2, 2.5, 3, then 3.5 twice, while the kind moves from block2 to block6 and
    // stays there; any of them may be a green block instead.
    var ys = new[] { 97, 98.5f, 100.5f, 103, 106, 109.5f, 113 };
    var names = new[] { "block2", "block3", "block4", "block5", "block6", "block6", "block6" };
    for (int i = 0; i < 7; i++) {
      Assert.Equal(ys[i], added[i].transform.position.y);
      Assert.Contains(added[i].name, new[] { names[i], "green-block" });
    }
  }

  [Fact]
  public void LandingsWhileFallingBounceByFlapAndHalfAgainOnTheFloor() {
    var player = OpenHopping();
    // A landing on the floor gives 1.5 times the flap speed: 10 × 1.5 = 15.
    Assert.Equal(15, Bounce(player), 3);
    var block = Over(player, Create().obj1, 300);
    var high = Object.Instantiate(Create().obj1, new Vector3(3, 301, 0), Quaternion.identity);
    Play.Do("frames 1");
    // On under falling feet, off over them.
    Assert.True(block.GetComponent<BoxCollider2D>().enabled);
    // The player's feet start at 301 − 0.85 = 300.15, below the block at 301, so that block's
    // collider stays off.
    Assert.False(high.GetComponent<BoxCollider2D>().enabled);
    Assert.Equal(10, Bounce(player), 3);
    Play.Do("frames 2");
    Assert.False(block.GetComponent<BoxCollider2D>().enabled);
    Over(player, Create().jumpBlock, 400);
    Assert.Equal(10, Bounce(player), 3);
    Assert.Equal(3, Play.Printed("sound jump"));
  }

  [Fact]
  public void LandingsRaiseTheCameraAndClimbingAddsWalls() {
    var player = OpenHopping();
    var prefab = Create().obj1;
    Object.Destroy(GameObject.Find("BlockCreate"));
    var camera = GameObject.Find("Main Camera").transform;
    player.transform.position.y = 21;
    Play.Do("frames 2");
    var walls = Engine.objects.Where(o => o.name == "wall").Select(o => o.transform.position.ToString());
    // With the player at 21, one wall is laid on each side, at x ±8.5 and y 70.
    Assert.Equal(new[] { "(8.5, 70, 0)", "(-8.5, 70, 0)" }, walls);
    Over(player, prefab, 30);
    Bounce(player);
    // The camera has not moved when the bounce begins and is 0.2 up one frame later; after 300
    // more frames it rests near 32.
    Assert.Equal(0, camera.position.y);
    Play.Do("frames 1");
    Assert.Equal(0.2, camera.position.y, 3);
    Play.Do("frames 300");
    Assert.InRange(camera.position.y, 31.9f, 32.3f);
  }

  [Fact]
  public void FallingFiveBelowTheCameraTargetSavesTheScoreAndEscapeLeaves() {
    var player = OpenHopping();
    var prefab = Create().obj1;
    Object.Destroy(GameObject.Find("BlockCreate"));
    var block = Over(player, prefab, 30);
    Bounce(player);
    Object.Destroy(block);
    float y = 0;
    for (int i = 0; i < 300 && Engine.scene == "hopping"; i++) {
      y = player.transform.position.y;
      Play.Do("frames 1");
    }
    Assert.Equal("hoppingScore", Engine.scene);
    // The last y seen in the scene is where the score comes from: for y = 26.8, (int)26.8 + 4 =
    // 30.
    Assert.InRange(y, 26.7f, 26.95f);
    Assert.Equal((int)y + 4, PlayerPrefs.GetInt("nowScore"));
    OpenHopping();
    Play.Do("down Escape", "frames 1");
    Assert.Equal("AllTitle", Engine.scene);
  }

  // The table that the ranking saves for a new score over a saved one.
  static int[] Rank(int score, params int[] table) {
    Play.NoPrefs();
    Play.Open("hoppingScore");
    PlayerPrefs.SetInt("nowScore", score);
    for (int i = 0; i < table.Length; i++) PlayerPrefs.SetInt("Score" + (i + 1), table[i]);
    Play.Do("frames 1");
    return Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("Score" + i)).ToArray();
  }

  [Fact]
  public void RankingCarriesTheNewScoreDownTheTable() {
    // 6 goes in between 9 and 5. A tie with 5 gives 9, 5, 5, 3. With an empty table the score
    // comes first. An eleventh saved entry is never read, so 1 falls off. A score of 0 changes
    // nothing in a full table.
    Assert.Equal(new[] { 9, 6, 5, 3, 0, 0, 0, 0, 0, 0 }, Rank(6, 9, 5, 3));
    Assert.Equal(new[] { 9, 5, 5, 3, 0, 0, 0, 0, 0, 0 }, Rank(5, 9, 5, 3));
    Assert.Equal(new[] { 4, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Rank(4));
    Assert.Equal(new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 }, Rank(11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1));
    Assert.Equal(new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 }, Rank(0, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1));
  }

  [Fact]
  public void RankingShowsTheTableAndKeepsItForTheNextGame() {
    Rank(7, 9);
    Assert.Equal("1位: 9m\n2位: 7m\n3位: 0m\n4位: 0m\n5位: 0m\n6位: 0m\n7位: 0m\n8位: 0m\n9位: 0m\n10位: 0m\nあなたの記録: 7m",
      Play.TextOf("ScoreScript"));
    // There is no NoPrefs here, so the table just saved, 9 and 7, meets the new score 8.
    Play.Open("hoppingScore");
    PlayerPrefs.SetInt("nowScore", 8);
    Play.Do("frames 1");
    Assert.StartsWith("1位: 9m\n2位: 8m\n3位: 7m\n", Play.TextOf("ScoreScript"));
    Assert.Contains("Score3 7", File.ReadAllLines("PlayerPrefs.txt"));
  }

  [Fact]
  public void RankingLeavesOnAKeyOrAfterAMinute() {
    // A minute is 3000 frames at 50 a second, so the scene is still open at frame 2990 and gone by
    // frame 3010.
    Play.Leaves("hoppingScore", "Mouse", "hoppingTitle");
  }
}
