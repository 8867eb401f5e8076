/*
 * Checks the menu and the two title scenes through typed commands: the hint texts, the buttons and
 * keys that load the next scene, and that each bad command prints one message without changing the
 * menu.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

  [Fact]
  public void MenuShowsItsHintAndEachButtonLoadsItsTitle() {
    Play.Open("AllTitle");
    Play.Do("frames 1");
    Assert.Equal("クリックでゲーム選択", Play.TextOf("TitleDescription"));
    // push calls the public method ButtonPush declared on the menu's buttonPush script; the scene
    // changes only after the frame that follows.
    Play.Do("push ButtonPush", "frames 1");
    Assert.Equal("hoppingTitle", Engine.scene);
    Play.Open("AllTitle");
    Play.Do("push VirusPush", "frames 1");
    Assert.Equal("VirusTitle", Engine.scene);
  }

  [Fact]
  public void HoppingTitleStartsOnReturnAndLeavesOnEscape() {
    Play.Open("hoppingTitle");
    Play.Do("frames 1");
    Assert.Equal("エンターキーでスタート", Play.TextOf("TitleScript"));
    Play.Do("down Return", "frames 1");
    Assert.Equal("hopping", Engine.scene);
    Play.Open("hoppingTitle");
    Play.Do("down Escape", "frames 1");
    Assert.Equal("AllTitle", Engine.scene);
  }

  [Fact]
  public void VirusTitleStartKeyLoadsVirus() {
    Play.Open("VirusTitle");
    Play.Do("frames 1", "down Space", "frames 1");
    Assert.Equal("Virus", Engine.scene);
  }

  [Fact]
  public void BadCommandsSaySo() {
    Play.Open("AllTitle");
    Play.Do("jump", "frames x", "down Shift", "mouse 1", "push Start", "frames 2");
    Assert.Equal(1, Play.Printed("unknown command: jump"));
    Assert.Equal(1, Play.Printed("bad number: x"));
    Assert.Equal(1, Play.Printed("unknown key: Shift"));
    // mouse needs two numbers, so the whole line is echoed.
    Assert.Equal(1, Play.Printed("bad number: mouse 1"));
    Assert.Equal(1, Play.Printed("no button: Start"));
    Assert.Equal("クリックでゲーム選択", Play.TextOf("TitleDescription"));
  }
}
