using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one AdMob interstitial loaded, shown where no rewarded video is ready.
/// </summary>
public class AdsScriptAdMob : MonoBehaviour {

	public static AdsScriptAdMob instance;
	public string interstitialAdUnitId = "ca-app-pub-0000000000000000/0000000000";
	private InterstitialAd interstitial;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void Start () {
		requestInterstitial();
	}

	private void requestInterstitial () {
		interstitial = new InterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public bool isInterstitialReady () {
		return interstitial.IsLoaded();
	}

	//Shows the loaded interstitial and asks for the next one
	public void ShowInterstitial () {
		interstitial.Show();
		requestInterstitial();
	}
}
