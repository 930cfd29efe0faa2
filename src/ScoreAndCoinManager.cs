/*
 * Times a level run, shows elapsed time with a target and the coin count in the HUD, and saves
 * progress and best time when the level ends. Update starts the clock on the first frame the car
 * runs and writes elapsed seconds to the static tempBestScore, which a coroutine formats every 0.1
 * s. UISceneManager sets updatePreferanecScoreAndLevelNow at level end, and Update then calls
 * updateScoreAndLevel exactly once. Static fields outlive scene loads, so Start resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScoreAndCoinManager : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake is kept; a later one leaves this unchanged and is not destroyed.
    /// </summary>
    public static ScoreAndCoinManager instance = null;
    public Text bestScore;
    public Text totalCoin;

    /// <summary>
    /// Elapsed seconds of the current run; UISceneManager also adds a 20-point air-time bonus to
    /// it.
    /// </summary>
    public static float tempBestScore; //For just Showing the value in HUD
    /// <summary>
    /// Previous best time in whole seconds for the current level; 0 means none recorded.
    /// </summary>
    public static int orginalBestScore; //For just Showing the value in HUD
    float startTime;
    /// <summary>
    /// Text shown in parentheses after the time: previous best as mm:ss, or saved progress
    /// percentage.
    /// </summary>
    string targetScore = string.Empty;

    public static bool updatePreferanecScoreAndLevelNow;
    bool startTimeRecorded;
    /// <summary>
    /// Latch so the save runs once per scene even though the request flag stays true.
    /// </summary>
    bool isPreferanceUpdated;

    void Awake()
    {
        if (instance == null) //Intitialize instance varaibles:
        {
            instance = this;
        }
    }

    void Start()
    {
        startTimeRecorded = false;
        tempBestScore = 0;
        updatePreferanecScoreAndLevelNow = false;
        isPreferanceUpdated = false;
        targetScore = string.Empty;
        orginalBestScore = ScoreServerManager.instance.getMyBestScoreOfLevel(DataPreferance.currentLevelNumber); //Take Previous Best Score 
        // A best of 1 or less counts as no recorded time, so the target falls back to progress
        // percent. E.g. 125 becomes "02:05".
        if (orginalBestScore > 1)
        {
            targetScore = (orginalBestScore / 60).ToString("00") + ":" + (orginalBestScore % 60).ToString("00");
        } else
        {
            targetScore = (DataPreferance.instance.getProgressScoreOfLevel(DataPreferance.currentLevelNumber)) + "%";
        }
        // Runs until this object is destroyed; the loop never exits on its own.
        StartCoroutine(updateGameScoreText());
    }

    // Update is called once per frame
    void Update()
    {
        if (UISceneManager.isCarStarted && !UISceneManager.isCarDown && !UISceneManager.GameOverSuccess)
        {
            // The clock starts when the car first runs, not when the scene starts.
            if (startTimeRecorded == false) //Fristly record the stating time
            {
                startTimeRecorded = true;
                startTime = Time.time; //Record Starting time
            }
            // Stops advancing once the car is down or the level is won, freezing the final time.
            tempBestScore = Time.time - startTime; //UpdateCurrent Time
        }
        if (updatePreferanecScoreAndLevelNow && (isPreferanceUpdated == false))
        {
            isPreferanceUpdated = true;
            updateScoreAndLevel();
        }
    }

    IEnumerator updateGameScoreText()
    {
        while (true)
        {
            // E.g. 75.34 s gives "01" and "15.3", shown as "01:15.3 (target)".
            string minute = ((int)tempBestScore / 60).ToString("00");
            string seconds = (tempBestScore % 60f).ToString("00.0");
            bestScore.text = minute + ":" + seconds + " (" + targetScore + ")";
            totalCoin.text = DataPreferance.availableTotalCoin + string.Empty;
            // Refreshes again after a 0.1 s wait provided by ElmevoUtilities.WaitForRealTime.
            yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(0.1f));
        }
    }

    void updateScoreAndLevel()
    {
        if(UISceneManager.GameOverSuccess)
        {
            // Unlocks the next level only when the won level is the highest unlocked one, so
            // replaying earlier levels does not raise the count.
            if(DataPreferance.instance.getTillUnlockedTotalLevel() == DataPreferance.currentLevelNumber)
            {
                DataPreferance.instance.setTillUnlockedTotalLevel(DataPreferance.instance.getTillUnlockedTotalLevel() + 1);
                Debug.Log("Running Elmevo---------1");
            }
        }
        // Progress is stored for wins and losses alike, truncated to an int.
        DataPreferance.instance.setProgressScoreOfLevel(DataPreferance.currentLevelNumber, (int)CarSliderManager.roadParcent); //Save Progress Score
        // Saves a time only on success, when no best exists or the run beat it. E.g. best 80, run
        // 72.6 saves 72.
        if(((orginalBestScore == 0 && UISceneManager.GameOverSuccess) || (tempBestScore < orginalBestScore)) && UISceneManager.GameOverSuccess)
        {
            ScoreServerManager.instance.setMyBestScoreOfLevel((int)tempBestScore, DataPreferance.currentLevelNumber); //Save Best Score
            Debug.Log("Saving score----" + tempBestScore + "at : " + DataPreferance.currentLevelNumber);
        }
    }
}
