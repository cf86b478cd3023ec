/*
 * Plays levels of the bowling game through Player commands and checks the printed sounds, ads and
 * Play Games lines along with the scene's texts, images, positions and kept scores. Each test
 * starts the game afresh through Level, which taps a level button and waits for the level to load.
 * NewBest goes on to a run that opens the high-score menu, and two tests share it. Play returns
 * only what was printed since its last call, so each assertion sees just the commands before it.
 */
using UnityEngine;
using Xunit;

public class BowlingTests
{
	/// <summary>
	/// Both swipes start at (240, 246), where a throw is taken. Straight ends at the same x, and
	/// Wide ends 200 to the right at (440, 600), which the tests expect to miss.
	/// </summary>
	const string Straight = "swipe 240 246 240 600", Wide = "swipe 240 246 440 600";

	// A player whose kept Easy best skips the instructions, at the start of a level.
	static Player Level(string button, params string[] kept)
	{
		// Kept pairs that are given replace the default, so they must include HighScore to skip
		// the instructions; the 1.5 s wait covers the loading scene.
		Player player = Game.Start(null, kept.Length > 0 ? kept : new[] { "HighScore", "6" });
		player.Play("tap " + button, "wait 1.5");
		return player;
	}

	[Fact]
	public void AStumpHitScoresKeepsTheBestAndBringsTheBallBack()
	{
		Player player = Level("Difficult");
		Assert.NotEqual(Game.Shown("GuiTextureTorque_Left"), Game.Shown("GuiTextureTorque_Right"));
		Assert.InRange(float.Parse(Game.Text("Text_Torque")), 0, 5);
		Assert.Contains("Sound: whoosh", player.Play(Straight, "wait 1"));
		Assert.True(Game.Position("Ball").z > 8);
		// The camera rises above 2.7 while the ball flies and is back at exactly 2.7 once the ball
		// returns.
		Assert.True(Game.Position("GameCam").y > 2.7f);
		string played = player.Play("wait 3");
		Assert.Contains("Sound: stump", played);
		Assert.Contains("Sound: applause", played);
		Assert.Equal("1", Game.Text("Text_Score"));
		Assert.Equal("1", Game.Text("Text_HScore"));
		// The Difficult level keeps its best under HighScoreHard.
		Assert.Equal("1", DBCommon.GetValue("HighScoreHard"));
		Assert.Equal(new Vector3(0, 1.7f, -9.5f), Game.Position("Ball"));
		Assert.Equal(2.7f, Game.Position("GameCam").y);
	}

	[Fact]
	public void AMissEndsTheRunAndAfterThreeHitsPlaysAwwWithAnInterstitial()
	{
		Player player = Level("Easy");
		Assert.DoesNotContain("aww", player.Play(Straight, "wait 3", Wide, "wait 3"));
		Assert.Equal("0", Game.Text("Text_Score"));
		player.Play(Straight, "wait 3", Straight, "wait 3", Straight, "wait 3");
		Assert.Equal("3", Game.Text("Text_Score"));
		string played = player.Play(Wide, "wait 3");
		// After three hits the miss shows the interstitial just before aww. Because 3 is below the
		// kept Easy best of 6, no high-score menu opens and the kept value stays 6.
		Assert.Contains("Ad: interstitial shown\nSound: aww", played);
		Assert.Equal("0", Game.Text("Text_Score"));
		Assert.Null(GameObject.Find("HighscoreMenu(Clone)"));
		Assert.Equal("6", DBCommon.GetValue("HighScore"));
	}

	[Fact]
	public void ASwipeThatDoesNotStartOnTheBallDoesNothing()
	{
		Player player = Level("Easy");
		Assert.DoesNotContain("whoosh", player.Play("swipe 100 100 100 600", "wait 1"));
		Assert.Equal(new Vector3(0, 1.7f, -9.5f), Game.Position("Ball"));
	}

	// A run above the level's best, ended by a miss, opens the high-score menu.
	static Player NewBest()
	{
		// No HighScoreHard is kept, so a run of one hit is a new best; a timeScale of 0 means the
		// game is paused behind the menu.
		Player player = Level("Difficult");
		string played = player.Play(Straight, "wait 3", Wide, "wait 3");
		Assert.Contains("Ad: interstitial shown", played);
		Assert.True(Game.Shown("HighscoreMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		return player;
	}

	[Fact]
	public void TheHighScoreMenuSubmitsTheNewBestAndResumes()
	{
		Player player = NewBest();
		// The pause button leaves the high-score menu alone.
		player.Play("tap PauseButton");
		Assert.Null(GameObject.Find("Pause_Menu(Clone)"));
		string shown = player.Play("tap Submit Score");
		// Submit signs in, posts the run's 1 to the hard leaderboard and shows it, then closes the
		// menu and puts time back to 1.5.
		Assert.Contains("Play Games: signed in\nPlay Games: 1 posted to LEADERBOARD_ID_HARD\nPlay Games leaderboard LEADERBOARD_ID_HARD: best 1", shown);
		Assert.Null(GameObject.Find("HighscoreMenu(Clone)"));
		Assert.Equal(1.5f, Time.timeScale);
	}

	[Fact]
	public void TheHighScoreMenuResumes()
	{
		Player player = NewBest();
		Assert.DoesNotContain("Play Games", player.Play("tap Resume"));
		Assert.Null(GameObject.Find("HighscoreMenu(Clone)"));
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Contains("whoosh", player.Play("wait 1.5", Straight));
	}

	[Fact]
	public void TheBackKeyShowsAnInterstitialAndThePauseMenuWithTimeStopped()
	{
		Player player = Level("Easy");
		Assert.Contains("Ad: interstitial shown", player.Play("key Escape"));
		Assert.True(Game.Shown("Pause_Menu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("whoosh", player.Play(Straight));
	}

	[Fact]
	public void TheMediumBallFliesByItselfThenASwipeScoresAndTheCubeMakesFireworks()
	{
		Player player = Level("Medium", "HighScore", "6", "HighScoreMedium", "0");
		// The Medium ball moves forward from its start at z -15.5 before any swipe.
		Assert.True(Game.Position("Ball").z > -15.5f);
		player.Play("wait 3");
		Assert.NotNull(GameObject.Find("Firework(Clone)"));
		Assert.Equal(new Vector3(0, 1.4f, -15.5f), Game.Position("Ball"));
		player.Play("swipe 240 200 240 600", "wait 3");
		Assert.Equal("1", Game.Text("Text_Score"));
		Assert.Equal("1", DBCommon.GetValue("HighScoreMedium"));
	}

	[Fact]
	public void TheMediumBackKeyOpensThePauseMenuAndResumeGoesOnWithTheBall()
	{
		Player player = Level("Medium");
		player.Play("wait 3", "key Escape");
		Assert.True(Game.Shown("Pause_Menu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		player.Play("tap Resume", "swipe 240 200 240 600", "wait 0.5");
		Assert.Null(GameObject.Find("Pause_Menu(Clone)"));
		Assert.True(Game.Position("Ball").z > -15);
	}

	[Fact]
	public void ThePauseButtonOpensAndClosesThePauseMenu()
	{
		Player player = Level("Easy");
		player.Play("tap PauseButton");
		Assert.True(Game.Shown("Pause_Menu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		player.Play("tap PauseButton");
		Assert.Null(GameObject.Find("Pause_Menu(Clone)"));
		Assert.Equal(1.5f, Time.timeScale);
	}

	[Fact]
	public void ThePauseMenuSubmitsTheLevelsBestAndStaysOpen()
	{
		Player player = Level("Medium", "HighScore", "6", "HighScoreMedium", "4");
		string shown = player.Play("key Escape", "tap Submit Score");
		// The pause menu posts the kept Medium best of 4, not the run's score, and stays open.
		Assert.Contains("Play Games: signed in\nPlay Games: 4 posted to LEADERBOARD_ID_MEDIUM\nPlay Games leaderboard LEADERBOARD_ID_MEDIUM: best 4", shown);
		Assert.True(Game.Shown("Pause_Menu(Clone)"));
		player.Play("tap Resume");
		Assert.Null(GameObject.Find("Pause_Menu(Clone)"));
		Assert.Equal(1.5f, Time.timeScale);
	}

	[Fact]
	public void ThePauseMenuGoesToTheMainMenuOrExits()
	{
		Player player = Level("Easy");
		player.Play("key Escape", "tap Main Menu");
		Assert.Equal("Menu_Thond", Application.loadedLevelName);
		Assert.Equal(1.5f, Time.timeScale);
		player = Level("Easy");
		// Run returns false once the program has quit, as MenuTests checks for Exit.
		Assert.False(player.Run("key Escape") && player.Run("tap Exit"));
	}
}
