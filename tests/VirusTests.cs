/*
 * Plays the Virus scene through commands and checks the round break, ball spawning and speed-up,
 * the cursor's mapping from screen pixels, Space-key invincibility with its recharge, the end of a
 * game and the Virus ranking. Some tests switch off the cursor's collider or remove the spawner,
 * so that nothing ends the game while they watch one feature.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class VirusTests {

  static GameObject Ball() {
    return GameObject.Find("BallSpawn").GetComponent<BallSpawn>().obj;
  }

  static List<GameObject> Balls() {
    return Engine.objects.Where(o => o.GetComponent<BallMove>() != null).ToList();
  }

  [Fact]
  public void RoundsOpenOnABreakThatShowsTheRoundOnceThenPlay() {
    Play.Open("Virus");
    // Mouse pixel (1200, 600) is the screen centre, so the cursor sits at world (0, 0).
    Play.Do("mouse 1200 600", "frames 140");
    Assert.Equal("", Play.TextOf("RoundText"));
    Play.Do("frames 20");
    Assert.Equal("Round 1", Play.TextOf("RoundText"));
    Play.Do("frames 80");
    Assert.Equal(1, Play.Printed("sound round"));
    Assert.Empty(Balls());
    Play.Do("frames 20");
    Assert.Equal("", Play.TextOf("RoundText"));
    // The round text appears between frames 140 and 160 and clears by frame 260, when the first
    // two balls appear.
    Assert.Equal(2, Balls().Count);
  }

  [Fact]
  public void SpawnsSpeedUpToTwoFramesThenBallsGetFasterAndANewGameStartsOver() {
    Play.Open("Virus");
    // With its collider off the cursor cannot be hit, so the game runs on through all 4050 frames.
    GameObject.Find("Cursor").GetComponent<BoxCollider2D>().enabled = false;
    Play.Do("frames 3950");
    Assert.Equal(10, BallSpawn.speed);
    Play.Do("frames 100");
    Assert.Equal(11, BallSpawn.speed);
    Engine.Load("Virus");
    Play.Do("frames 160");
    Assert.Equal("Round 1", Play.TextOf("RoundText"));
    Assert.Equal(10, BallSpawn.speed);
  }

  [Fact]
  public void BallsSpawnOnAnEdgePushedInwardAndGoPastTheBounds() {
    Play.Open("Virus");
    Play.Do("mouse 1200 600", "frames 250");
    var spawned = new Dictionary<GameObject, Vector3>();
    for (int i = 0; i < 30; i++) {
      Play.Do("frames 1");
      foreach (var ball in Balls()) if (!spawned.ContainsKey(ball)) spawned[ball] = ball.transform.position;
    }
    Play.Do("frames 1");
    Assert.Equal(6, spawned.Count);
    foreach (var (ball, at) in spawned) {
      var v = ball.GetComponent<Rigidbody2D>().velocity;
      // Each ball's speed is BallSpawn.speed × 20 × 0.02; at speed 10 that is 4 units a second.
      Assert.Equal(BallSpawn.speed * 20 * Time.deltaTime, Mathf.Sqrt(v.x * v.x + v.y * v.y), 3);
      // Spawns lie on x ±11 or y ±6, with velocity pointing into the field.
      if (at.x == -11) Assert.True(v.x >= 0);
      else if (at.x == 11) Assert.True(v.x <= 0);
      else if (at.y == -6) Assert.True(v.y >= 0 && at.x > -11 && at.x < 11);
      else Assert.True(at.y == 6 && v.y <= 0 && at.x > -11 && at.x < 11);
      Assert.InRange(at.y, -6, 6);
    }
    var gone = Object.Instantiate(Ball(), new Vector3(14, 0, 0), Quaternion.identity);
    var kept = Object.Instantiate(Ball(), new Vector3(13, 0, 0), Quaternion.identity);
    Play.Do("frames 1");
    Assert.DoesNotContain(gone, Engine.objects);
    // A clone at x 14 is gone after one frame while one at 13 is kept.
    Assert.Contains(kept, Engine.objects);
  }

  [Fact]
  public void CursorFollowsTheMouseWithinTheField() {
    Play.Open("Virus");
    var cursor = GameObject.Find("Cursor").transform;
    // Pixels map as ((x − 1200)/100, (y − 600)/100): (1700, 900) gives (5, 3); (3000, −100) gives
    // (18, −7), held to (12, −5); (−500, 1500) gives (−17, 9), held to (−12, 5).
    Play.Do("mouse 1700 900", "frames 1");
    Assert.Equal("(5, 3, 0)", cursor.position.ToString());
    Play.Do("mouse 3000 -100", "frames 1");
    Assert.Equal("(12, -5, 0)", cursor.position.ToString());
    Play.Do("mouse -500 1500", "frames 1");
    Assert.Equal("(-12, 5, 0)", cursor.position.ToString());
  }

  [Fact]
  public void SpaceGivesThreeSecondsOfInvincibilityThenTenOfRecharge() {
    Play.Open("Virus");
    Object.Destroy(GameObject.Find("BallSpawn"));
    var cursor = GameObject.Find("Cursor").GetComponent<SpriteRenderer>();
    var slider = GameObject.Find("Slider").GetComponent<UnityEngine.UI.Slider>();
    var star = GameObject.Find("StarText").GetComponent<UnityEngine.UI.Text>();
    Play.Do("frames 1");
    Assert.Equal("スペースキーで3秒間無敵状態", star.text);
    Play.Do("down Space", "frames 1", "up Space", "frames 1");
    Assert.Equal("RGBA(1, 1, 1, 1)", cursor.color.ToString());
    // Two frames after Space the cursor is plain white and the slider has begun to drain from 1.
    Assert.InRange(slider.value, 0.98f, 0.995f);
    Play.Do("frames 80");
    var alphas = new HashSet<float>();
    for (int i = 0; i < 10; i++) {
      Play.Do("frames 1");
      alphas.Add(cursor.color.a);
    }
    // Between 83 and 92 frames after Space the cursor blinks, its alpha taking both 0 and 1.
    Assert.Equal(new HashSet<float> { 0, 1 }, alphas);
    Play.Do("frames 63");
    Assert.Equal("RGBA(0.5, 0.5, 0.5, 1)", star.color.ToString());
    Assert.Equal("後9秒で回復", Play.TextOf("TimeText"));
    Assert.Equal("RGBA(0, 1, 0, 1)", cursor.color.ToString());
    // 155 frames after Space, past the three seconds, the star text is grey, the cursor green and
    // a countdown shows.
    Assert.InRange(slider.value, 0, 0.02f);
    Play.Do("frames 500");
    Assert.Equal("RGBA(0, 1, 0, 1)", star.color.ToString());
    Assert.Equal("", Play.TextOf("TimeText"));
    // 500 frames later the ten-second recharge is over: the star text turns green, the countdown
    // clears and the slider is full again.
    Assert.InRange(slider.value, 0.99f, 1);
  }

  [Fact]
  public void ABallOnTheCursorEndsTheGameUnlessInvincibleAndEscapeLeaves() {
    Play.Open("Virus");
    Play.Do("mouse 1200 600", "frames 260", "down Space", "frames 2", "up Space");
    Object.Instantiate(Ball(), new Vector3(0, 0, 0), Quaternion.identity);
    Play.Do("frames 5");
    Assert.Equal("Virus", Engine.scene);
    Play.Do("frames 150");
    Object.Instantiate(Ball(), new Vector3(0, 0, 0), Quaternion.identity);
    Play.Do("frames 1");
    // Once invincibility has run out, a ball on the cursor loads VirusScore and the round reached,
    // 1, is saved as nowVirus.
    Assert.Equal("VirusScore", Engine.scene);
    Assert.Equal(1, PlayerPrefs.GetInt("nowVirus"));
    Play.Open("Virus");
    Play.Do("down Escape", "frames 1");
    Assert.Equal("AllTitle", Engine.scene);
  }

  [Fact]
  public void VirusRankingMergesShowsAndSavesUnderItsOwnKeys() {
    Play.NoPrefs();
    Play.Open("VirusScore");
    PlayerPrefs.SetInt("Virus1", 5);
    PlayerPrefs.SetInt("nowVirus", 3);
    Play.Do("frames 1");
    Assert.Equal("1位: Round 5\n2位: Round 3\n3位: Round 0\n4位: Round 0\n5位: Round 0\n6位: Round 0\n" +
      "7位: Round 0\n8位: Round 0\n9位: Round 0\n10位: Round 0\nあなたの記録: Round 3\n", Play.TextOf("VirusScore"));
    Assert.Equal(3, PlayerPrefs.GetInt("Virus2"));
    // The Virus table uses its own keys, so the hopping key Score2 is still unset.
    Assert.Equal(-1, PlayerPrefs.GetInt("Score2", -1));
  }

  [Fact]
  public void VirusRankingLeavesToTheMenuOnAKeyAndToItsTitleAfterAMinute() {
    // Return goes to the menu; a minute untouched goes to VirusTitle rather than the hopping
    // title.
    Play.Leaves("VirusScore", "Return", "VirusTitle");
  }
}
