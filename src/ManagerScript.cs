/*
 * Draws five buttons on every GUI pass. A click finds the scene object named
 * PlayservicesAdmobChartboost and calls its AdmobScript or PlayServicesScript component to cache
 * or show interstitials, show or hide the banner, or authenticate. Nothing is kept between frames,
 * so the lookup repeats on each click.
 */
using UnityEngine;

public class ManagerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sizes scale with screen height: at 600 pixels each button is 600 × 0.48 = 288 wide and 28 ×
	/// 2 = 56 tall.
	/// </summary>
	void OnGUI() { 

			// GUILayout.Button returns true only on the frame a click completes, so each action
			// runs once per click.
			if (GUILayout.Button("Cache Admob Interstitial", 
			                     GUILayout.Width(Screen.height * 0.6f * 0.8f), 
			                     GUILayout.Height(28 * (Screen.height / 300f) ) )) 
			{
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();
			}

			if (GUILayout.Button("Show Admob Interstitial", 
			                     GUILayout.Width(Screen.height * 0.6f * 0.8f), 
			                     GUILayout.Height(28 * (Screen.height / 300f) ) )) 
			{
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().ShowInterstitial();
				// Caching right after showing readies the next interstitial for a later press.
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().CacheInterstitial();
			}
			
			if (GUILayout.Button("Show Admob Banner", 
			                     GUILayout.Width(Screen.height * 0.6f * 0.8f), 
			                     GUILayout.Height(28 * (Screen.height / 300f) ) )) 
			{
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().ShowBanner();
			}

			if (GUILayout.Button("Hide Admob Banner", 
			                     GUILayout.Width(Screen.height * 0.6f * 0.8f), 
			                     GUILayout.Height(28 * (Screen.height / 300f) ) )) 
			{
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<AdmobScript>().HideBanner();
			}

			if (GUILayout.Button("AuthenticatePS", 
			                     GUILayout.Width(Screen.height * 0.6f * 0.8f), 
			                     GUILayout.Height(28 * (Screen.height / 300f) ) )) 
			{
				GameObject.Find("PlayservicesAdmobChartboost").GetComponent<PlayServicesScript>().Authenticate();
			}
	}
}
