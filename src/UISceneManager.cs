/*
 * Drives the level HUD and end-of-level flow through static flags shared with other scripts. Start
 * resets those flags, shows the level number, stops background music, starts the air-time
 * coroutine and wires the exit button. Update watches for a win, crash or empty fuel, then once
 * opens the dialog scene and asks ScoreAndCoinManager to save.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using UnityEngine.SceneManagement;

public class UISceneManager : MonoBehaviour
{
    /// <summary>
    /// Static flags outlive scene loads, which is why Start resets each of them.
    /// </summary>
    public static bool hasFuel = true, isCarStarted, isCarDown, isTimeOver, GameOverSuccess, isPauseDialogShowing;
    bool isAirTimeScoreAdded;
    public Text textLevelNum;
    public GameObject bigAirTimeText;
    public Button btnExit;

    void Awake()
    {
       
    }

    // Use this for initialization
    void Start ()
    {
		isCarStarted = false; isCarDown = false; hasFuel = true; isTimeOver = false; isPauseDialogShowing = false; GameOverSuccess = false;
		bigAirTimeText.SetActive (false);
		textLevelNum.text = DataPreferance.currentLevelNumber + string.Empty;
        SoundManagerGame.instance.playStopBgMusic(false);
        StartCoroutine(IntervalUpdateAirtime());

        btnExit.onClick.AddListener(delegate {
            SceneManager.LoadScene("MainMenuHome");
        });
    }

    void Update()
    {
        // Win, crash and running out of fuel all end the level the same way.
        if (GameOverSuccess || isCarDown || !hasFuel) //If faild to gameover
        {
            // Doubles as a latch so the dialog and the save request fire once per level.
            if (!isPauseDialogShowing)
            {
                isPauseDialogShowing = true;
                bigAirTimeText.SetActive(false);
                ShowPauseDialog();
                ScoreAndCoinManager.updatePreferanecScoreAndLevelNow = true;
            }
        }
    }

    void ShowPauseDialog()
    {
        // The dialog scene reads this code from a static field, so it must be set before loading.
        ElmevoDialogManager.desideCode = 3;
        SceneManager.LoadScene("ElmevoDialogScene", LoadSceneMode.Additive);
    }

	IEnumerator IntervalUpdateAirtime(){
		while(true){
			if(CarController.inAirTime > 90){ //if on air for 1.5 seconds. calculation: 60fps * 1.5sec = 90
				// The bonus is given once per airborne stretch; the latch clears only after a
				// grounded check.
				if (!isAirTimeScoreAdded) {
					isAirTimeScoreAdded = true;
					bigAirTimeText.SetActive (true);
					// Adds 20 to tempBestScore and 20 coins.
					ScoreAndCoinManager.tempBestScore += 20;
					DataPreferance.instance.addToAvailableCoin (20);
				}
			} else {
				// When grounded, waits 0.7 s before clearing the latch and hiding the text, so
				// grounded checks run about 1.6 s apart.
				yield return new WaitForSeconds (0.7f);
				isAirTimeScoreAdded = false;
				bigAirTimeText.SetActive (false);
			}
			yield return new WaitForSeconds (0.9f);//Check Air time about every second
		}
	}
}
