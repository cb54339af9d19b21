/*
 * Drives the intro, main menu, levels window, credits and score menu through the harness, checking
 * scene changes, fades and what each screen drew. GUI.controls holds only the last frame's
 * drawing, so a 0.02 s wait, one frame, follows a click whenever the next screen's controls are
 * checked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void IntroFadesEachLogoInAndOutInTurnThenOpensTheMainMenu()
	{
		// The expected timeline: the first logo is fully in by 3.4 s and gone by 8 s, the second
		// is fully in by 12.1 s, and the main menu is loaded by 16.5 s.
		Play("intro", "wait 3.4");
		var (brale, vortex) = (Find("BraleVioLogo").guiTexture, Find("VortexLogo").guiTexture);
		Assert.True(brale.color.a >= 1);
		Assert.Equal(0, vortex.color.a);
		// Both fit the 1024 x 768 screen, centred: the square one by height, the wide one by width.
		Assert.Equal(new Rect(-384, -384, 768, 768), brale.pixelInset);
		Assert.Equal(new Rect(-512, -128, 1024, 256), vortex.pixelInset);
		Do("wait 4.6");
		Assert.True(brale.color.a <= 0);
		Assert.Equal(0, vortex.color.a);
		Do("wait 4.1");
		Assert.True(vortex.color.a >= 1);
		Do("wait 4.4");
		Assert.Equal("main_menu", Engine.loadedLevelName);
	}

	[Fact]
	public void MainMenuClearsTheWhiteCoverAndNewGameStartsLevel1Afresh()
	{
		Play("main_menu", "wait 0.1");
		var cover = Find("White").guiTexture;
		Assert.InRange(cover.color.a, 0.9f, 1);
		Do("wait 2");
		Assert.Equal(0, cover.color.a);
		// These values differ from the starting ones, so the test can see that New Game resets
		// them to Run, no coins and speed 7.
		sprinter.Runner_Status = "Die";
		sprinter.CoinsCount = 5;
		sprinter.RunSpeed = 10;
		Do("click New Game");
		Assert.Equal("level1", Engine.loadedLevelName);
		Assert.Equal("level1", level_menu.Current_Level);
		Assert.Equal(("Run", 0, 7f), (sprinter.Runner_Status, sprinter.CoinsCount, sprinter.RunSpeed));
	}

	[Fact]
	public void LevelsWindowGoesBackOrOpensTheChosenLevel()
	{
		Play("main_menu", "click Levels", "wait 0.02");
		Assert.True(Drawn("Window", "Levels"));
		Assert.False(Drawn("Window", "Game Menu"));
		Do("click Back", "wait 0.02");
		Assert.True(Drawn("Window", "Game Menu"));
		Do("click Levels", "click Level 4");
		Assert.Equal("level4", Engine.loadedLevelName);
		Assert.Equal("level4", level_menu.Current_Level);
	}

	[Fact]
	public void AboutOpensTheCreditsAndExitQuits()
	{
		Play("main_menu", "click About");
		Assert.Equal("about", Engine.loadedLevelName);
		Play("main_menu", "click Exit");
		Assert.True(Engine.quit);
		Assert.Contains("quit", printed);
	}

	[Fact]
	public void CreditsScrollUpAndStartAgainFromTheBottom()
	{
		Play("about", "wait 1");
		var label = GUI.controls.Single(c => c.kind == "Label");
		Assert.Equal(768 - 32, label.rect.y, 0.01);
		Assert.Equal(1024 / 2 - 225, label.rect.x);
		// Past -850 after about 50.6 s, it restarts at the bottom edge, 768.
		Do("wait 50");
		Assert.InRange(GUI.controls.Single(c => c.kind == "Label").rect.y, 740, 768);
		Do("click Back");
		Assert.Equal("main_menu", Engine.loadedLevelName);
	}

	private void FinishLevel1()
	{
		Play("main_menu", "click New Game", "wait 5.2", "click JUMP");
		WaitUntil(() => Engine.loadedLevelName == "score_menu");
		Do("wait 0.02");
	}

	[Fact]
	public void ScoreMenuShowsTheScoreKeepsOnlyABetterOneAndGoesOnToTheNextLevel()
	{
		FinishLevel1();
		Assert.True(Drawn("Label", "LEVEL1 Completed!"));
		Assert.True(Drawn("Label", "Your Score: 3"));
		Assert.True(Drawn("Texture", "BestScore"));
		Assert.Contains("BestScorelevel1=3", File.ReadAllLines(PlayerPrefs.path));
		Do("click Next Level");
		Assert.Equal("level2", Engine.loadedLevelName);
		Assert.Equal("level2", level_menu.Current_Level);

		// This run uses the same prefs file and scores an equal 3. A tie is not a better score, so
		// the old best is logged and the BestScore texture is not drawn.
		FinishLevel1();
		Assert.Contains("Best:3", printed);
		Assert.True(Drawn("Label", "Your Score: 3"));
		Assert.False(Drawn("Texture", "BestScore"));
	}
}
