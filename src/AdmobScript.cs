/*
 * Wraps the AdMobPlugin on the same GameObject: Awake creates a smart banner and requests an ad,
 * and the banner is shown when the plugin's static AdLoaded event fires. Other scripts call the
 * public methods to cache and show interstitials or to toggle the banner.
 */
using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
public class AdmobScript : MonoBehaviour {
	public string adUnitId;				// AdMob App id
	public string interstitialId;		// AdMob Interstitial global id

	private AdMobPlugin admob;

	void Awake() {
		admob = GetComponent<AdMobPlugin>();

		admob.CreateBanner(adUnitId, AdMobPlugin.AdSize.SMART_BANNER, true, interstitialId, false);

		admob.RequestAd();
	}

	/// <summary>
	/// These are static events, so each handler added here is removed in OnDisable to keep a
	/// disabled or destroyed instance off the event lists.
	/// </summary>
	void OnEnable() {
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}

	void OnDisable() {
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	void HandleAdLoaded() {
		admob.ShowBanner();
	}

	void HandleInterstitialLoaded() {
	}

	public void CacheInterstitial() {
		admob.RequestInterstitial();
	}

	public void ShowInterstitial() {
		admob.ShowInterstitial();
	}

	public void ShowBanner() {
		admob.ShowBanner();	
	}

	public void HideBanner() {
		admob.HideBanner();
	}
}
