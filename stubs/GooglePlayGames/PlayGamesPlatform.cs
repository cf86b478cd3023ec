// Stand-in for the Play Games plugin's social platform (a sign-in and leaderboard service these
// machines lack). It hands each call on to the client that PlayGamesClientFactory gives.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		IPlayGamesClient client;

		// Makes the one platform of the program Social.Active.
		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
				instance = new PlayGamesPlatform { client = PlayGamesClientFactory.GetPlatformPlayGamesClient() };
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return client.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback)
		{
			client.Authenticate(callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			client.SubmitScore(board, score, callback);
		}

		public void ShowLeaderboardUI()
		{
			client.ShowLeaderboardUI(null);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			client.ShowLeaderboardUI(lbId);
		}
	}
}
