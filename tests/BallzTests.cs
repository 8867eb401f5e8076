/*
 * Runs Ballz from a fresh start. After one frame Number reads 10. By frame 31 the balls are above
 * y 4 and none has landed. By frame 181 all ten have landed, printing hit ten times, Number reads
 * 0 and nine BallzHit scripts remain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BallzTests {

  [Fact]
  public void LaunchedBallsCountTheirLandingsDownOnTheNumber() {
    Play.Open("Ballz");
    Play.Do("frames 1");
    Assert.Equal("10", Play.TextOf("Number"));
    Assert.Equal(1, Play.Printed("Parent:Number"));
    var ball = GameObject.Find("ball").transform;
    Play.Do("frames 30");
    Assert.True(ball.position.y > 4);
    Assert.Equal(0, Play.Printed("hit"));
    Play.Do("frames 150");
    Assert.True(ball.position.y < -2);
    Assert.Equal("0", Play.TextOf("Number"));
    Assert.Equal(10, Play.Printed("hit"));
    Assert.Equal(9, Engine.objects.Count(o => o.GetComponent<BallzHit>() != null));
  }
}
