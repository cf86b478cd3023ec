/*
 * Signs in to Google Play Games and posts to or shows its leaderboards through Unity's Social API.
 * Start makes PlayGamesPlatform the active Social platform, and PostScore casts Social.Active to
 * that type. Posting a score or showing a named board signs in first when needed. Errors from
 * Activate, Authenticate and posting are written to the TextMesh on the object named debug.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayServicesScript : MonoBehaviour
{
	void Start() 
	{
		try 
		{
			PlayGamesPlatform.Activate();
		} 
		
		catch (System.Exception ex) 
		{
			GameObject.Find("debug").GetComponent<TextMesh>().text = ex.Message;
		}
	}
	
	public void Authenticate()
	{
		try
		{
			Social.localUser.Authenticate ((bool success) => {});

		}
		
		catch (System.Exception ex) 
		{
			GameObject.Find("debug").GetComponent<TextMesh>().text = ex.Message;
		}
	}
	
	public void PostScore(int score, string lbId)
	{
		try {
			if (Social.localUser.authenticated) 
			{
				// The board opens only after a successful report; a failed report shows nothing.
				Social.ReportScore(score, lbId, (success) => {
				
					if (success) 
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(lbId);
					}
				});
			} 
			
			else 
			{
				// Retries once sign-in has succeeded. A declined sign-in posts nothing.
				Social.localUser.Authenticate((success) => {
					if (success)
						PostScore(score, lbId);
				});
			}
		}
		
		catch (System.Exception ex) 
		{
			GameObject.Find("debug").GetComponent<TextMesh>().text = ex.Message;
		}
	}
	
	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}
	
	public void ShowLeaderboard(string lbId)
	{
		if (Social.localUser.authenticated)
		{
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(lbId);
		} 
		
		else
		{
			// Re-enters once sign-in has succeeded. The cast above needs Activate to have run first.
			Social.localUser.Authenticate((success) => {
				if (success)
					ShowLeaderboard(lbId);
			});
		}
	}
}
