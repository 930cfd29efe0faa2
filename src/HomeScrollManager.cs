/*
 * Builds the home screen's level-selection panels and scrolls between panels by snapping. Start
 * creates eight level buttons per panel after the first, marks each as playable, video-unlockable
 * or locked from the stored unlocked count, and measures panel spacing. FixedUpdate lerps the
 * scroll container toward the static minPanelNum, which drag gestures here and buttons in other
 * scripts change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeScrollManager : MonoBehaviour {

	public RectTransform scrollPanel;
	public RectTransform center;
	/// <summary>
	/// Index 0 gets no level buttons; panels 1 onward each hold eight.
	/// </summary>
	public RectTransform[] btnHolderPanelArray;//0=settings panel
	
	public GameObject SinLevelButton;
	public Material matUnlockedShade;
	
	public Sprite[] BgImageArray;
	
	private int alreadyUnlockedTotalLevel;
	
	/// <summary>
	/// One entry per panel, reused by EndDrag to find the panel nearest the center.
	/// </summary>
	private float[] distanceFromCenterArray;
	private int distanceBetweenPanel;
	/// <summary>
	/// Static so other scripts can change the target panel; -1 and 0 move the scroller to opposite
	/// sides of panel 0.
	/// </summary>
	public static int minPanelNum;
	private float userDraggingSpeed;
	private bool isDragging;

	// Use this for initialization
	void Start () {
		// Resets timeScale so the home scroller and coroutines run after a paused game.
		Time.timeScale = 1;			
		SoundManagerGame.instance.playStopBgMusic(true);
		
		alreadyUnlockedTotalLevel = DataPreferance.instance.getTillUnlockedTotalLevel();
		// A fresh install reads 0, so level 1 is unlocked and saved.
		if (alreadyUnlockedTotalLevel < 1) {
			DataPreferance.instance.setTillUnlockedTotalLevel(1);
			alreadyUnlockedTotalLevel = 1;
		}
		int thisLevelNumber = -1;
		// thisLevelNumber is zero-based and runs on across panels: the first button of the second
		// level panel is 8, labeled "9".
		for (int panelID = 0; panelID < btnHolderPanelArray.Length-1; panelID++) {
			for (int levelCounter = 0; levelCounter < 8; levelCounter++) {
				//8 buttons in each panel
				thisLevelNumber++;
				
				// Each button is a new instance of the prefab, parented at the end of the loop.
				GameObject targetLevelButton = GameObject.Instantiate(SinLevelButton) as GameObject;
				ButtonHomeLevels thisSinbleyButton = targetLevelButton.GetComponent<ButtonHomeLevels>();
				//Employ Unlocked Color
				thisSinbleyButton.GetComponent<Image>().material = null;
				//Set Number
				thisSinbleyButton.TextLevelNumber.text = (thisLevelNumber+1)+"";
				//Setting best score
				string scoreTime = string.Empty;
				// Best scores above 1 are shown as mm:ss, e.g. 125 becomes "02:05"; otherwise the
				// stored progress percent is shown.
				if (ScoreServerManager.instance.getMyBestScoreOfLevel(thisLevelNumber+1) > 1) {
					int mins = ScoreServerManager.instance.getMyBestScoreOfLevel(thisLevelNumber+1) / 60;
					scoreTime = mins.ToString("00") +":"+ ((ScoreServerManager.instance.getMyBestScoreOfLevel(thisLevelNumber+1) % 60).ToString("00"));
				} else {
					scoreTime = DataPreferance.instance.getProgressScoreOfLevel(thisLevelNumber+1) +"%";
				}
				thisSinbleyButton.TextBestScore.GetComponent<Text>().text = scoreTime;

				//If lower than already Unlocked Status then,
				if (thisLevelNumber < alreadyUnlockedTotalLevel) {
					//Unlock LockIcon
					thisSinbleyButton.LockIcon.SetActive(false);
					//Remove Unlock button
					thisSinbleyButton.BtnVideoUnlock.SetActive(false);
					
					//Setting OnClickListener
					int capturedNumber = thisLevelNumber;
					// capturedNumber is a fresh copy per button; capturing thisLevelNumber would
					// give every lambda its final value.
					thisSinbleyButton.GetComponent<Button>().onClick.AddListener(() => {
						DataPreferance.currentLevelNumber = capturedNumber+1;  
						
						//Go to Interim Screen
						ElmevoInterimManager.msgInterim = "Loading...";
						// With unlocked count 3, indexes 0 to 2 are playable and open scenes
						// "Level-1" to "Level-3" through the interim scene.
						ElmevoInterimManager.nextSceneName = "Level-"+DataPreferance.currentLevelNumber;
						ElmevoInterimManager.panelColorBG = "#73ad27";
						SceneManager.LoadScene("ElmevoInterimScene", LoadSceneMode.Additive);
					});
				} else {
					//Remove best scrore
					thisSinbleyButton.TextBestScore.SetActive(false);
					
					//Remove Unlock button
					thisSinbleyButton.BtnVideoUnlock.SetActive(false);
					
					//Employ Locked Color
					thisSinbleyButton.GetComponent<Image>().material = matUnlockedShade;
				}
				
				//For Locked Status
				if (thisLevelNumber == alreadyUnlockedTotalLevel) {
					//Remove LockIcon
					thisSinbleyButton.LockIcon.SetActive(false);
					
					//Show Unlock button
					thisSinbleyButton.BtnVideoUnlock.SetActive(true);
					//Unlock new level via video
					thisSinbleyButton.BtnVideoUnlock.GetComponent<Button>().onClick.AddListener(() => {
						// Index 3 in that example shows the video button; it passed through the
						// locked branch first, so its score is hidden and it keeps the shaded
						// material.
						if (AdsScriptUnity.instance.isUnityRewardedAdsLoadedByElmevo()) {
							AdsScriptUnity.instance.ShowUnityRewardedAdForLevelUnlock();
						} else if (AdsScriptUnity.timeLeftForVideoAds.TotalSeconds > 0) {
							// Names the stored unlocked count, which is the highest playable level
							// number.
							ElmevoToastManager.msgToast = "Can't complete Level-"+DataPreferance.instance.getTillUnlockedTotalLevel()+", wait "+AdsScriptUnity.timeLeftForVideoAds.Minutes+" minutes";
							SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
						} else if (AdsScriptAdMob.instance.isInterstitialReady()) {
							// The level is granted before the interstitial shows, as in the
							// settings reward button.
							AdsScriptUnity.instance.rewardLevel();
							AdsScriptUnity.instance.saveAdsShownTime();							
							AdsScriptAdMob.instance.ShowInterstitial();	
						} else {
							ElmevoToastManager.msgToast = "Check your internet connection!";
							SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
						}
					});											
				}								
				//Setting new button in Panel
				targetLevelButton.transform.SetParent(btnHolderPanelArray[panelID+1], false);			
			}
		}
			
		//Setting Target Distance to move
		distanceFromCenterArray = new float[btnHolderPanelArray.Length];
		// Spacing comes from the first two panels' anchored x, truncated to int; all panels are
		// assumed evenly spaced.
		distanceBetweenPanel = (int)(Mathf.Abs(btnHolderPanelArray[1].GetComponent<RectTransform>().anchoredPosition.x - 
										btnHolderPanelArray[0].GetComponent<RectTransform>().anchoredPosition.x));
	}
	
	/// <summary>
	/// While the user drags, the lerp stops so it does not fight the drag.
	/// </summary>
	void FixedUpdate () {
		if (!isDragging)
			LerpToBtn(-minPanelNum*distanceBetweenPanel);
	}
	
	public void LerpToBtn (int position) {
		// Moves by Time.deltaTime*12 of the remaining gap each step: at 0.02 s, 24 percent, so
		// distance 800 and minPanelNum 2 approach x -1600.
		float newX = Mathf.Lerp(scrollPanel.anchoredPosition.x, position, Time.deltaTime*12f);
		Vector2 newPosition = new Vector2(newX, scrollPanel.anchoredPosition.y);
		scrollPanel.anchoredPosition = newPosition;
	}
	
	public void StartDrag () {
		isDragging = true;
		// Only the axis value at drag start is kept, negated so a leftward swipe gives a positive
		// speed.
		userDraggingSpeed = -Input.GetAxis("Mouse X");		
	}
	
	public void EndDrag () {
		isDragging = false;
		
		//Right side drag
		if (userDraggingSpeed > 0.25) {
			// A fast swipe moves one panel, up to btnHolderPanelArray.Length-1.
			if (minPanelNum < btnHolderPanelArray.Length-1)
				minPanelNum++;
		//Left side drag
		} else if (userDraggingSpeed < -0.25) {
			// Cannot go below -1.
			if (minPanelNum > -1)
				minPanelNum--;
		} else {
			// For a slow drag the panel whose world x is closest to center is chosen.
			for (int counter = 0; counter < btnHolderPanelArray.Length; counter++) {
				distanceFromCenterArray[counter] = Mathf.Abs(center.transform.position.x - btnHolderPanelArray[counter].transform.position.x);
			}
			
			float minDistance = Mathf.Min(distanceFromCenterArray);
			
			for (int counter = 0; counter < btnHolderPanelArray.Length; counter++) {
				// On equal distances the last matching index wins.
				if (minDistance == distanceFromCenterArray[counter]) {
					// A slow drag from -1 returns to 0 instead of the nearest panel.
					if (minPanelNum == -1)
						minPanelNum = 0;
					else
						minPanelNum = counter;
				}
			}
		}
	}
}
