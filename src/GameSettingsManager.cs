/*
 * Drives the settings panel: on Start it shows the saved music and SFX state and wires each
 * button. Toggle buttons flip the DataPreferance flags and inform SoundManagerGame, link buttons
 * open store or Facebook addresses, Close sets HomeScrollManager.minPanelNum back to 0, and the
 * reward button tries a Unity rewarded ad, then an AdMob interstitial. FixedUpdate keeps the ad
 * status labels current using the same order of checks as the reward button.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;

public class GameSettingsManager : MonoBehaviour {

	public Image imgBgMusicOff;
	public Image imgSFXoff;
	
	public Button btnGameBgMusic;
	public Button btnGameSFX;
	
	public Button btnHowToPlay;
	public Button btnFbLike;
	public Button btnMoreGames;
	
	public Button btnClose;
	public Button btnRewardedVideo;
	
	public Button btnMakePurchase;
	public Button btnRestorePurchase;
	public Text AdsTimeLeft;	
	public Text AdsDetails;	
	public GameObject panelPurchase;
	public GameObject panelVideoRedard;
	
	// Use this for initialization
	void Start () {
		//Disable iap panel on start.
		panelPurchase.SetActive(false);
		// The purchase panel starts hidden while the video-reward panel is shown.
		panelVideoRedard.SetActive(true);
		
		//Setting switcher for Sound and SFX
		if (!DataPreferance.instance.isSFXEnable())
			imgSFXoff.gameObject.SetActive(true);
		else
			imgSFXoff.gameObject.SetActive( false );
		
		// An "off" image is shown when the stored flag is disabled, so the icon matches the saved
		// state before any click.
		if (!DataPreferance.instance.isBGMusicEnable())
			imgBgMusicOff.gameObject.SetActive(true);
		else
			imgBgMusicOff.gameObject.SetActive( false );

		//Setting Sound Button
		btnGameBgMusic.GetComponent<Button> ().onClick.AddListener (() => {
			// The stored flag is read at click time, so each click flips whatever state is saved.
			if (DataPreferance.instance.isBGMusicEnable()) {
				imgBgMusicOff.gameObject.SetActive(true);
				DataPreferance.instance.isBGMusicEnable(false);
				SoundManagerGame.instance.playStopBgMusic(false);
			} else {
				imgBgMusicOff.gameObject.SetActive(false);
				DataPreferance.instance.isBGMusicEnable(true);
				SoundManagerGame.instance.playStopBgMusic(true);
			}
		});
		btnGameSFX.onClick.AddListener (() => {
			if (DataPreferance.instance.isSFXEnable()) {
				imgSFXoff.gameObject.SetActive(true);
				// The static flag is set alongside the pref, so SoundManagerGame sees the change
				// without re-reading prefs.
				SoundManagerGame.isGameSFXEnable = false;
				DataPreferance.instance.isSFXEnable(false);
			} else {
				imgSFXoff.gameObject.SetActive(false);
				SoundManagerGame.isGameSFXEnable = true;
				DataPreferance.instance.isSFXEnable(true);
			}			
		});
		
		//Setting Game How to Play Instructions	
		btnHowToPlay.onClick.AddListener (() => {
			// Loaded additively, so the settings scene stays underneath.
			SceneManager.LoadScene("HowToPlayScene", LoadSceneMode.Additive);
		});
		
		//Setting Game FB Like button	
		btnFbLike.onClick.AddListener (() => {
			string fbPageURI = "fb://page/000000000000000";
			string fbWebURI = "https://facebook.com/examplestudio/";

			// On Android the Facebook package is checked first; without it the web page opens
			// directly.
			if (Application.platform == RuntimePlatform.Android) {
				if (ElmevoUtilities.checkPackageAppIsPresent("com.facebook.katana")) {
					Application.OpenURL(fbPageURI);
				} else {
					//Source: http://answers.unity3d.com/questions/20029/detecting-if-an-application-is-installed-on-androi.html
				    //Open URL for to like FB Page
					Application.OpenURL(fbWebURI);
				}
			} else {
				// Other platforms cannot check for the app, so the page URI is tried and the
				// coroutine falls back to the web address.
				float currTime = Time.realtimeSinceStartup;
				Application.OpenURL(fbPageURI);
				StartCoroutine(openWebURIIfStillInFront(currTime, fbWebURI));
			}
		});
		
		//More games clicked
		btnMoreGames.onClick.AddListener (() => {
			string selraraAndroidURI = DataPreferance.dev_android_url;
			string redlogiosUR = DataPreferance.dev_ios_url;
			if (Application.platform == RuntimePlatform.Android) {
				redlogiosUR = selraraAndroidURI;
			}
			// Holds the iOS developer address unless the platform is Android.
			Application.OpenURL(redlogiosUR);
		});
		
		//Setting "Close" button to close this interface.
		btnClose.onClick.AddListener (() => {
			// HomeScrollManager lerps toward panel 0 in its FixedUpdate, which closes this panel.
			HomeScrollManager.minPanelNum = 0;
		});
		
		btnRewardedVideo.onClick.AddListener (() => {
			// Order matters: a loaded Unity ad wins; an active cooldown blocks the fallback; only
			// then is an AdMob interstitial used.
			if (AdsScriptUnity.instance.isUnityRewardedAdsLoadedByElmevo()) {
				AdsScriptUnity.instance.ShowUnityRewardedAdForCoin();
			} else if (AdsScriptUnity.timeLeftForVideoAds.TotalSeconds > 0) {
				// Minutes is the minutes component of the span, so 4 min 50 s shows "4".
				ElmevoToastManager.msgToast = "Please Wait "+AdsScriptUnity.timeLeftForVideoAds.Minutes +" Minutes";
				SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
			} else if (AdsScriptAdMob.instance.isInterstitialReady()) {
				// The coin reward and shown time are saved before the interstitial is shown, so
				// the reward does not depend on how the ad ends.
				AdsScriptUnity.instance.rewardCoin();
				AdsScriptUnity.instance.saveAdsShownTime();
				AdsScriptAdMob.instance.ShowInterstitial();
			} else {
				ElmevoToastManager.msgToast = "Check your internet connection!";
				SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
			}
		});
	}
	
	// An app that takes the page link sends the game to the background; if the game is still in
	// front half a second of real time later, no app took it and the web page opens.
	private IEnumerator openWebURIIfStillInFront(float currTime, string fbWebURI) {
		yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(0.5f));
		// If the game went to the background while another app opened, more than one second will
		// usually have passed and the web page is skipped.
		if((Time.realtimeSinceStartup - currTime) <= 1f ) {
			Application.OpenURL(fbWebURI);
		}
	}
	
	/// <summary>
	/// Runs every physics step, so the labels follow ad state without a separate timer.
	/// </summary>
	void FixedUpdate () {
		string timeLeft = string.Empty;
	
		if (AdsScriptUnity.instance.isUnityRewardedAdsLoadedByElmevo()) {
			timeLeft = "play now";
		} else if (AdsScriptUnity.timeLeftForVideoAds.TotalSeconds > 0) {
			// Seconds is padded, so 3 min 5 s reads "3:05".
			timeLeft = AdsScriptUnity.timeLeftForVideoAds.Minutes+":"+AdsScriptUnity.timeLeftForVideoAds.Seconds.ToString("00");
		} else if (Application.internetReachability == NetworkReachability.NotReachable) {
			timeLeft = "no internet!";
		} else if (AdsScriptAdMob.instance.isInterstitialReady()) { 
			timeLeft = "play";
		} else {
			timeLeft = "waiting...";
		}
		AdsTimeLeft.text = timeLeft;
		
		// Appends the interstitial readiness after the Unity init flag and status text, joined
		// with " | ".
		string admobInitDetails = " | "+AdsScriptAdMob.instance.isInterstitialReady();
		AdsDetails.text = AdsScriptUnity.isInitializedByElmevo  +" | "+AdsScriptUnity.status_text+admobInitDetails;
	}
}
