using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Rewarded videos: the wait between two videos, and the coin or level reward of a video watched
/// to the end. Lives across scene loads.
/// </summary>
public class AdsScriptUnity : MonoBehaviour {

	public static AdsScriptUnity instance;
	public static TimeSpan timeLeftForVideoAds;
	public static bool isInitializedByElmevo;
	public static string status_text = string.Empty;

	public string gameId = "0000000";
	public string placementId = "rewardedVideo";
	public int waitMinutesForVideoAds = 5;
	public int rewardCoinValue = 100;

	void Awake () {
		// The first instance is kept. Any later copy is destroyed.
		if (!instance) {
			instance = this;
		} else {
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		Advertisement.Initialize(gameId);
	}

	void Update () {
		// The wait less the time since the last video, never below zero.
		double secondsLeft = waitMinutesForVideoAds*60 - DataPreferance.instance.getDiffOfScoreUpdateInSec();
		timeLeftForVideoAds = TimeSpan.FromSeconds(Math.Max(0, secondsLeft));
		isInitializedByElmevo = Advertisement.isInitialized;
		status_text = Advertisement.IsReady(placementId) ? "ready" : "not ready";
	}

	public void saveAdsShownTime () {
		DataPreferance.instance.setSavedTimeForScoreUpdate();
	}

	public bool isUnityRewardedAdsLoadedByElmevo () {
		return timeLeftForVideoAds.TotalSeconds <= 0 && Advertisement.IsReady(placementId);
	}

	public void ShowUnityRewardedAdForCoin () {
		showRewardedAd(rewardCoin);
	}

	public void ShowUnityRewardedAdForLevelUnlock () {
		showRewardedAd(rewardLevel);
	}

	private void showRewardedAd (Action reward) {
		ShowOptions options = new ShowOptions();
		// Only a video watched to the end pays, and starts the wait.
		options.resultCallback = (ShowResult result) => {
			if (result == ShowResult.Finished) {
				reward();
				saveAdsShownTime();
			}
		};
		Advertisement.Show(placementId, options);
	}

	public void rewardCoin () {
		DataPreferance.instance.addToAvailableCoin(rewardCoinValue);
	}

	public void rewardLevel () {
		DataPreferance.instance.setTillUnlockedTotalLevel(DataPreferance.instance.getTillUnlockedTotalLevel()+1);
		// Reloads the menu so the new level's tile shows open.
		SceneManager.LoadScene("MainMenuHome");
	}
}
