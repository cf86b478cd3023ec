/*
 * Checks the ad and Play Games scripts on the services object, called directly or through the test
 * panel's buttons, by matching the exact printed lines. Play with no commands only collects what
 * the calls before it printed. A Declining platform set as Social.Active counts the sign-in
 * prompts.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void TheBannerShowsOnceItsAdHasLoadedAndAnInterstitialOnlyOnceCached()
	{
		Player player = Game.Start();
		// The first frame loads the menu level and shows the banner.
		Assert.Equal("Level Menu_Thond loaded\nAd: banner shown\n", player.Play());
		AdmobScript ads = GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>();
		ads.ShowInterstitial();
		ads.CacheInterstitial();
		// A show before any caching finds nothing to show.
		Assert.Equal("Ad: no interstitial to show\n", player.Play("wait 0.04"));
		ads.ShowInterstitial();
		ads.ShowInterstitial();
		ads.HideBanner();
		// One cache serves one show, so the second show finds none.
		Assert.Equal("Ad: interstitial shown\nAd: no interstitial to show\nAd: banner hidden\n", player.Play());
	}

	[Fact]
	public void TheTestPanelCachesAndShowsInterstitialsShowsAndHidesTheBannerAndSignsIn()
	{
		Player player = Game.Start();
		player.Play();
		string shown = player.Play("tap Cache Admob Interstitial", "tap Show Admob Interstitial", "tap Show Admob Interstitial",
			"tap Show Admob Banner", "tap Hide Admob Banner", "tap AuthenticatePS");
		Assert.Equal("Ad: interstitial shown\nAd: interstitial shown\nAd: banner shown\nAd: banner hidden\nPlay Games: signed in\n", shown);
	}

	[Fact]
	public void PlayGamesSignsInBeforePostingOrShowingAndKeepsTheBest()
	{
		Player player = Game.Start();
		player.Play();
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.False(Social.localUser.authenticated);
		PlayServicesScript service = GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>();
		service.PostScore(5, "LB");
		service.PostScore(3, "LB");
		service.ShowLeaderboard("Other");
		// The first post signs in, and each post also shows the board, whose best stays 5 after 3
		// is posted.
		Assert.Equal("Play Games: signed in\nPlay Games: 5 posted to LB\nPlay Games leaderboard LB: best 5\n"
			+ "Play Games: 3 posted to LB\nPlay Games leaderboard LB: best 5\nPlay Games leaderboard Other: no score yet\n", player.Play());

		// A declined sign-in is asked for once a call, not again and again.
		Declining declining = new Declining();
		Social.Active = declining;
		service.PostScore(5, "LB");
		service.ShowLeaderboard("LB");
		// PostScore and ShowLeaderboard each prompt once.
		Assert.Equal(2, declining.asked);
	}

	// A sign-in that the user declines. It stops answering after a few prompts, so a retry without
	// end shows as more prompts.
	class Declining : ISocialPlatform, ILocalUser
	{
		public int asked;
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate(Action<bool> callback) { if (++asked < 3) callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { }
		public void ShowLeaderboardUI() { }
	}
}
