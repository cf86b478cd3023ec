// Stand-in for the Play Games service on the device (a sign-in and leaderboard service these
// machines lack): it signs in a local player and keeps the best score of each leaderboard while the
// program runs.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		bool signedIn;
		Dictionary<string, long> best = new Dictionary<string, long>();

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			long kept;
			best[lbId] = best.TryGetValue(lbId, out kept) ? Math.Max(kept, score) : score;
			Debug.Log("Play Games: " + score + " posted to " + lbId);
			callback(true);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			foreach (string id in lbId == null ? best.Keys.ToArray() : new[] { lbId }) {
				long kept;
				Debug.Log("Play Games leaderboard " + id + ": " + (best.TryGetValue(id, out kept) ? "best " + kept : "no score yet"));
			}
		}
	}
}
