/*
 * Drives the main menu, its instructions and the loading scene through Player commands, checking
 * the scene loaded, the images shown, the labels a menu script draws, kept settings and printed
 * Play Games lines. Each test starts afresh with Game.Start, and its kept pairs decide whether a
 * level button shows the instructions first: they appear with no kept Easy best or one of 5, but
 * not with 6. Game.Buttons reads the labels drawn in the last frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void AKeptBestAboveFiveGoesFromEachLevelButtonThroughTheLoadingSceneToItsLevel()
	{
		// Each pair is a button and the level scene it leads to, so Difficult loads Thond_Hard.
		// The level has loaded after 1.5 s in the loading scene.
		foreach (string[] pick in new[] { new[] { "Easy", "Thond" }, new[] { "Medium", "Thond_Medium" }, new[] { "Difficult", "Thond_Hard" } }) {
			Player player = Game.Start(null, "HighScore", "6");
			player.Play("tap " + pick[0]);
			Assert.Equal("LoadScene", Application.loadedLevelName);
			Assert.Contains("Level " + pick[1] + " loaded", player.Play("wait 1.5"));
		}
	}

	[Fact]
	public void ANewPlayerSeesTheInstructionsAndTheNextTouchGoesOnToTheLevel()
	{
		foreach (string[] kept in new[] { new string[0], new[] { "HighScore", "5" } }) {
			Player player = Game.Start(null, kept);
			player.Play("tap Easy", "wait 0.5");
			Assert.Equal("Menu_Thond", Application.loadedLevelName);
			Assert.True(Game.Shown("InstuctionsImg"));
			Assert.Null(GameObject.Find("Sound"));
			Assert.Null(GameObject.Find("Instuctions"));
			Assert.Empty(Game.Buttons("MenuScript_Main"));
			// A touch anywhere, here at (240, 400), goes on to the level.
			player.Play("touch 240 400", "wait 1.5");
			Assert.Equal("Thond", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Assert.False(Game.Start().Run("tap Exit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheCameraSwaysToMinusTenOverThirtySecondsOfGameTimeAndBack()
	{
		Player player = Game.Start();
		// Steps of 0.02 s run until the camera reaches exactly -10, with 31 s of game time as a
		// stop. The test expects it there near 30 s and, a second later, on its way back between
		// -9.9 and -8.
		while (Game.Position("GameCam").x != -10f && Time.time < 31)
			player.Play("wait 0.02");
		Assert.InRange(Time.time, 29.9f, 30.2f);
		player.Play("wait 1");
		Assert.InRange(Game.Position("GameCam").x, -9.9f, -8f);
	}

	[Fact]
	public void HighScoresListsTheLevelLeaderboardsAndBackReturns()
	{
		Player player = Game.Start();
		player.Play("tap High Scores");
		Assert.Equal(new[] { "Score : Easy", "Score : Medium", "Score : Difficult", "Back" }, Game.Buttons("MenuScript_Main"));
		string shown = player.Play("tap Score : Easy", "tap Score : Medium", "tap Score : Difficult");
		Assert.Contains("Play Games: signed in", shown);
		Assert.Contains("leaderboard LEADERBOARD_ID_EASY:", shown);
		Assert.Contains("leaderboard LEADERBOARD_ID_MEDIUM:", shown);
		Assert.Contains("leaderboard LEADERBOARD_ID_HARD:", shown);
		player.Play("tap Back");
		Assert.Equal(new[] { "Easy", "Medium", "Difficult", "High Scores", "Exit" }, Game.Buttons("MenuScript_Main"));
	}

	[Fact]
	public void TheLeaderboardChooserShowsItsOwnLeaderboardsAndSwitchesToTheHighScoresList()
	{
		Player player = Game.Start();
		// The prefix names the script whose button is tapped. These buttons open boards with the
		// YOUR_ ids, not the LEADERBOARD_ID_ ones, and leave the main menu script drawing a list
		// with Back.
		string shown = player.Play("tap SubMenuScript/Easy", "tap SubMenuScript/Medium", "tap SubMenuScript/Difficult");
		Assert.Contains("leaderboard YOUR_EASY_LEADERBOARD_ID:", shown);
		Assert.Contains("leaderboard YOUR_HARD_LEADERBOARD_ID:", shown);
		Assert.Contains("leaderboard YOUR_GLOBAL_LEADERBOARD_ID:", shown);
		Assert.Contains("Back", Game.Buttons("MenuScript_Main"));
	}

	[Fact]
	public void TheInstructionsButtonShowsTheImageAndATouchOrTheBackKeyBringsTheMenuBack()
	{
		Player player = Game.Start();
		foreach (string back in new[] { "touch 100 100", "key Escape" }) {
			player.Play("tap Instuctions");
			Assert.True(Game.Shown("InstuctionsImg"));
			Assert.Null(GameObject.Find("MainMenu"));
			Assert.Null(GameObject.Find("Sound"));
			player.Play(back, "wait 0.1");
			Assert.False(Game.Shown("InstuctionsImg"));
			Assert.True(Game.Shown("MainMenu"));
			Assert.NotNull(GameObject.Find("Sound"));
			Assert.Contains("Easy", Game.Buttons("MenuScript_Main"));
		}
	}

	[Fact]
	public void SoundMutesAndUnmutesAndIsKept()
	{
		Player player = Game.Start();
		// The data folder is kept so that the second Start reads the mute setting this one saved.
		string data = Application.persistentDataPath;
		Assert.Equal(1, AudioListener.volume);
		player.Play("tap Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Mute", DBCommon.GetValue("Sound"));
		Assert.Equal("UnMute", GUILayout.drawn.Single(b => b.label == "Sound").image.name);

		player = Game.Start(data);
		Assert.Equal(0, AudioListener.volume);
		player.Play("tap Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("UnMute", DBCommon.GetValue("Sound"));
	}

	[Fact]
	public void TheScreenMaySleepOnlyAfterSixtySecondsWithoutATouch()
	{
		Player player = Game.Start();
		// The touch at 30 s restarts the count: 39 s after it the screen still may not sleep, and
		// 41 s after it, it may.
		player.Play("wait 30", "touch 10 10", "wait 39");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		player.Play("wait 2");
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	[Fact]
	public void TheLoadingScreenShowsItsFramesInTurnThenTheLevel()
	{
		Player player = Game.Start(null, "HighScore", "6");
		player.Play("tap Medium");
		List<string> frames = new List<string>();
		while (Application.loadedLevelName == "LoadScene") {
			// Frames are sampled each 0.02 s and recorded only when the set of shown Loading
			// images changes, so each entry is one step of the cycle.
			string shown = string.Join(" ", Enumerable.Range(1, 4).Where(i => Game.Shown("Loading" + i)));
			if (frames.LastOrDefault() != shown)
				frames.Add(shown);
			player.Play("wait 0.02");
		}
		Assert.Equal(new[] { "1", "2", "3", "4", "1" }, frames.Take(5));
		Assert.Equal("Thond_Medium", Application.loadedLevelName);
	}
}
