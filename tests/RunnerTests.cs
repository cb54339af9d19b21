/*
 * Plays the running levels through the lane, jump and menu buttons and through touches. It checks
 * the runner's position, its status, speed and coins (read from sprinter's static fields), and the
 * sounds it logs as "sound" lines.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunnerTests : Game
{
	private static Transform Runner => Find("sprint");

	[Fact]
	public void LaneButtonsMoveBetweenTheThreeLanesAndStopOnThem()
	{
		// The lanes sit at z 0, -4.5 and -8. A second Left at z 0 leaves the runner there, so
		// moves stop at the outer lanes.
		Play("main_menu", "click New Game", "click Left", "wait 1");
		Assert.Equal(0f, Runner.position.z);
		Do("click Left", "wait 0.1");
		Assert.Equal(0f, Runner.position.z);
		Do("click Right", "wait 1");
		Assert.Equal(-4.5f, Runner.position.z);
		Do("click Right", "wait 1");
		Assert.Equal(-8f, Runner.position.z);
		Do("click Left", "wait 1");
		Assert.Equal(-4.5f, Runner.position.z);
		Do("click Back");
		Assert.Equal("main_menu", Engine.loadedLevelName);
	}

	[Fact]
	public void JumpRisesThenFallsOntoTheNextPlatform()
	{
		Play("main_menu", "click New Game", "wait 5.2");
		printed.Clear();
		Do("click JUMP", "wait 0.5");
		// At 0.5 s the runner is 2.5 above its 0.1 running height and is falling by 0.6 s. By 1.1
		// s it is back on 0.1, with x past 43.
		Assert.Equal(0.1f + 2.5f, Runner.position.y, 0.15f);
		Do("wait 0.1");
		Assert.True(Runner.position.y < 2.5f);
		Assert.Equal("Jump", sprinter.Runner_Status);
		Do("wait 0.5");
		Assert.Equal("Run", sprinter.Runner_Status);
		Assert.Equal(0.1f, Runner.position.y, 0.001f);
		Assert.True(Runner.position.x > 43);
		Assert.Equal(new[] { "sound Snd_Jump1", "sound Snd_Wind", "sound Snd_JumpEnd1" }, printed.Where(l => !l.Contains("Step")));
	}

	[Fact]
	public void RunningOffTheEdgeFallsWithTheCameraAboveAndBehind()
	{
		Play("main_menu", "click New Game");
		WaitUntil(() => sprinter.Runner_Status == "Fall");
		// The fall camera target is fixed when the fall begins, 2 up and 2 along x from the
		// runner. Half a second later the camera must be within 0.3 of it.
		Assert.Equal(Runner.position + new Vector3(2, 2, 0), sprinter.Fall_Camera_Pos);
		Do("wait 0.5");
		Assert.True(Runner.position.y < -1);
		Assert.True((Find("Main Camera").position - sprinter.Fall_Camera_Pos).magnitude < 0.3f);
		Assert.Contains("sound Snd_Fall", printed);
	}

	[Fact]
	public void EachCoinCountsOnce()
	{
		Play("main_menu", "click New Game", "wait 4");
		Assert.Equal(3, sprinter.CoinsCount);
		Assert.Equal(3, printed.Count(l => l == "sound coin"));
		Assert.True(Drawn("Box", "Coins:3"));
	}

	[Fact]
	public void TheLogKillsTheRunnerAndRestartBeginsTheLevelAgain()
	{
		// In level 2 the left lane meets the log by 3.5 s. The x that stays the same half a second
		// later shows that the dead runner no longer moves.
		Play("main_menu", "click Levels", "click Level 2", "click Left", "wait 3.5");
		Assert.Equal("Die", sprinter.Runner_Status);
		var x = Runner.position.x;
		Do("wait 0.5");
		Assert.Equal(x, Runner.position.x);
		Assert.True(Drawn("Window", "Menu"));
		Do("click Restart");
		Assert.Equal("level2", Engine.loadedLevelName);
		Assert.Equal("Run", sprinter.Runner_Status);
		Assert.Equal(new Vector3(0, 0.1f, -4.5f), Runner.position);
	}

	[Fact]
	public void TheSpeedPadGivesFiveSecondsAtTenWithACountdown()
	{
		Play("main_menu", "click New Game", "click Right");
		WaitUntil(() => sprinter.MaxRunner);
		Assert.Equal(10, sprinter.RunSpeed);
		Do("wait 0.5");
		// The countdown box narrows as it counts down, from 60 wide at 5 to 40 wide at 3.
		Assert.Contains(GUI.controls, c => c.kind == "Box" && c.text == "5" && c.rect.width == 60);
		Do("wait 2");
		Assert.Contains(GUI.controls, c => c.kind == "Box" && c.text == "3" && c.rect.width == 40);
		WaitUntil(() => sprinter.RunSpeed == 7);
		Assert.InRange(Time.time - sprinter.MaxRunnerStartTime, 5, 5.05f);
		Do("wait 0.02");
		// Once the boost ends, only one Box is still drawn, so the countdown box is gone.
		Assert.Equal(1, GUI.controls.Count(c => c.kind == "Box"));
	}

	[Fact]
	public void TheFinaleWhitesOutThenOpensTheCredits()
	{
		Play("main_menu", "click Levels", "click Level 6", "wait 5.2", "click JUMP");
		WaitUntil(() => sprinter.Runner_Status == "Final");
		// The white cover appears between 2.9 s and 3.1 s after the finale starts. It is opaque by
		// 5.8 s while level 6 is still loaded, and the credits load by 6.1 s.
		Do("wait 2.9");
		Assert.Null(GameObject.Find("White"));
		Do("wait 0.2");
		var cover = Find("White").guiTexture;
		Assert.InRange(cover.color.a, 0.01f, 0.2f);
		Do("wait 2.7");
		Assert.Equal(1, cover.color.a);
		Assert.Equal("level6", Engine.loadedLevelName);
		Do("wait 0.3");
		Assert.Equal("about", Engine.loadedLevelName);
	}

	[Fact]
	public void ASwipeLongerThanAnEighthOfTheScreenSetsTheFlagOfItsAxis()
	{
		Play("main_menu", "click New Game");
		var swipe = Find("Main Camera").GetComponent<SwipeManager>();
		bool Flag(string name) => (bool)typeof(SwipeManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(swipe);
		// An eighth of the 1024 x 768 screen is 128 by 96 pixels. A move of 200 by 50 sets only
		// swipeX, 100 by 100 sets only swipeY, and 120 by 90 passes neither threshold.
		Do("touch 100 100 began", "touch 300 150 ended");
		Assert.Equal((true, false), (Flag("swipeX"), Flag("swipeY")));
		Do("touch 100 100 began", "touch 200 200 ended");
		Assert.Equal((false, true), (Flag("swipeX"), Flag("swipeY")));
		Do("touch 100 100 began", "touch 220 190 ended");
		Assert.Equal((false, false), (Flag("swipeX"), Flag("swipeY")));
	}
}
