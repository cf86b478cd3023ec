// Stand-in for the AdMob plugin (an ad service these machines lack). No network: a requested ad or
// interstitial loads on the plugin's next Update and raises its event, and each call prints what a
// user would see.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SMART_BANNER }

	public static event Action AdLoaded;
	public static event Action InterstitialLoaded;

	bool adRequested, interstitialRequested, adReady, interstitialReady;

	public void CreateBanner(string adUnitId, AdSize size, bool isTop, string interstitialId, bool isTesting)
	{
	}

	public void RequestAd()
	{
		adRequested = true;
	}

	public void RequestInterstitial()
	{
		interstitialRequested = true;
	}

	void Update()
	{
		if (adRequested) {
			adRequested = false;
			adReady = true;
			if (AdLoaded != null)
				AdLoaded();
		}
		if (interstitialRequested) {
			interstitialRequested = false;
			interstitialReady = true;
			if (InterstitialLoaded != null)
				InterstitialLoaded();
		}
	}

	public void ShowBanner()
	{
		Debug.Log(adReady ? "Ad: banner shown" : "Ad: no banner to show");
	}

	public void HideBanner()
	{
		Debug.Log("Ad: banner hidden");
	}

	// A shown interstitial needs a new request.
	public void ShowInterstitial()
	{
		Debug.Log(interstitialReady ? "Ad: interstitial shown" : "Ad: no interstitial to show");
		interstitialReady = false;
	}
}
