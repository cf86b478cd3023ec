// Stand-in for the Play Games plugin's client interface and the editor's dummy client (a sign-in
// and leaderboard service these machines lack): the dummy prints each call, signs nobody in and
// calls no callback.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SubmitScore(string lbId, long score, Action<bool> callback);
		// All leaderboards when the id is null.
		void ShowLeaderboardUI(string lbId);
	}

	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("DummyClient.Authenticate");
		}

		public bool IsAuthenticated()
		{
			Debug.Log("DummyClient.IsAuthenticated");
			return false;
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			Debug.Log("DummyClient.SubmitScore " + lbId + " " + score);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			Debug.Log("DummyClient.ShowLeaderboardUI " + lbId);
		}
	}
}
