/*
 * Stores and reads the game's saved state in PlayerPrefs: coins, score, lives, unlocked levels and
 * cars, per-car engine/suspension/tire strings, sound flags, Facebook strings and a saved
 * timestamp. Other scripts reach it through the static instance, which Awake sets, so they rely on
 * Awake having run first. Start seeds the per-car strings on first launch and starts a loop that
 * copies the stored coin balance into the static availableTotalCoin every half second. Most
 * getters fall back to PlayerPrefs defaults (0 or empty string) when a key was never written.
 */
using UnityEngine;
using System;
using System.Collections;

public class DataPreferance : MonoBehaviour {

	/// <summary>
	/// Only the first DataPreferance to run Awake is stored here; later ones leave it unchanged.
	/// </summary>
	public static DataPreferance instance;
	
	/// <summary>
	/// A cached copy of the stored coin balance, refreshed by updateReletedThingsEveryFewMoments,
	/// so it can lag behind a write by up to one wait period.
	/// </summary>
	public static int availableTotalCoin = 0;
	public static int currentLevelNumber = 1;
	
	//For: About BG Color
	public static string[] colorBGArray = new string[]{"#0F9275FF", "#a88113", "#577f0a", "#711641", "#434353", "#55865a", "#834504", "#1e4f64", "#057791"};
	/// <summary>
	/// Has the same count of entries (nine) as colorBGArray.
	/// </summary>
	public static string[] colorRoadArray = new string[]{"#0E6955FF", "#72550d", "#394f08", "#561031", "#1d1d23", "#38613c", "#633205", "#122e38", "#064f5b"};
	
	//For: Game Property
	private static string gameAdsIncrimator = "game_ads_incrimator";
	private static string gameTotalScore = "game_total_score";
	private static string basicRemainingLife = "basic_remaining_life";
	private static string purchasedRemainingLife = "purchased_remaining_life";
	private static string gameAvailableCoin = "game_available_coin";
	/// <summary>
	/// The key text says "sound", but the key holds the background-music flag, stored inverted (see
	/// isBGMusicEnable).
	/// </summary>
	private static string gameBGMusicStatus = "game_sound_status";
	private static string gameSFXStatus = "game_sfx_status";
	private static string gameResumeByAdsOrLife = "game_resume_status";
	private static string gameLevelUnlocked = "game_level_status";
	private static string gameCarUnlocked = "game_car_status";
	
	//For: facebook
	private static string userFriendsFbIds = "user_friends_fb_ids";
	private static string userFbIdAndName = "user_fb_id_and_name";
	private static string userReviewStatus = "user_review_status";
	
	//For: Saved calendar
	private static string savedTimeForScoreUpdate = "saved_time_for_score";
	public static string app_android_url = "https://play.google.com/store/apps/details?id=com.example.ballclap";
	public static string dev_android_url = "https://play.google.com/store/apps/developer?id=ExampleStudio";
	public static string app_ios_url = "itms://itunes.apple.com/app/id0000000000";
	public static string dev_ios_url = "itms://itunes.apple.com/developer/id0000000000";
	
	/// <summary>
	/// Fifteen entries, one per car index 0 to 14, written to prefs by saveAllCarDataInPref; each
	/// is "a_b" and addToEngineOfCar changes only the part before the underscore.
	/// </summary>
	private string[] all_car_engine = {
		"4_22", "7_23", "9_27", "11_28", "13_29", "15_33",
		"17_35", "19_37", "21_39", "23_42", "24_44", "25_45",
		"25_47", "25_45", "25_47" };
	
	private string[] all_car_suspension = {
		"6_22", "5_23", "11_27", "7_28", "6_29", "14_33",
		"13_35", "14_37", "16_39", "17_42", "19_44", "21_45",
		"23_47", "21_45", "23_47" };
	
	private string[] all_car_tire = {
		"2_22", "4_23", "11_27", "10_28", "12_29", "13_33",
		"16_35", "18_37", "20_39", "21_42", "21_44", "22_45",
		"28_47", "22_45", "28_47" };
	
	/// <summary>
	/// Other scripts call DataPreferance.instance in their own Start, which runs after every Awake
	/// in the scene.
	/// </summary>
	void Awake () {
		if (instance == null) {
			instance = this;
		}		
	}
	
	// Use this for initialization
	void Start () {
		// An empty engine string for car 1 is taken as a first launch, so all car strings are
		// written once; later launches keep the upgraded values.
		if (String.IsNullOrEmpty(getEngineOfCar(1)))
			saveAllCarDataInPref();
		
		StartCoroutine(updateReletedThingsEveryFewMoments());
	}
	
	/// <summary>
	/// Loops for the object's lifetime, re-reading the coin pref between waits on
	/// ElmevoUtilities.WaitForRealTime(0.5f).
	/// </summary>
	private IEnumerator updateReletedThingsEveryFewMoments() {
        while (true) {
        	availableTotalCoin = getAvailableTotalCoin();
            yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(0.5f));
        }
    }
	
	/// <summary>
	/// Overwrites the strings of all 15 cars; the three arrays have equal length, so one index
	/// covers all of them.
	/// </summary>
	private void saveAllCarDataInPref () {
		for (int counter=0; counter<all_car_engine.Length; counter++) {
			setEngineOfCar(counter, all_car_engine[counter]);
			setSuspensionOfCar(counter, all_car_suspension[counter]);
			setTireOfCar(counter, all_car_tire[counter]);
		}
	}
	
	/// <summary>
	/// Only NotReachable counts as offline; a carrier or local-network connection returns true even
	/// if no server is reachable.
	/// </summary>
	public bool hasInternet() {
		if (Application.internetReachability == NetworkReachability.NotReachable)
			return false;
		
		return true;
	}
	
	/////////////For: Facebook Info/////////
	//A string of pattern: fbID_fullName
	public void setUserFbIdAndName(string theValue) {
		PlayerPrefs.SetString(userFbIdAndName, theValue);
	}
	public string getUserFbIdAndName() {
		return PlayerPrefs.GetString(userFbIdAndName);
	}
	//A string of pattern: fbID_fullName+fbID_fullName+fbID_fullName
	public void setUserFriendsFbIds(string theValue) {
		PlayerPrefs.SetString(userFriendsFbIds, theValue);
	}
	public string getUserFriendsFbIds() {
		return PlayerPrefs.GetString(userFriendsFbIds);
	}
	
	/////////////For: Engine+Suspension+Tire/////////
	public void setEngineOfCar(int carNum, string theValue) {
		// Each car has its own key, e.g. car 3 uses "car_engine_3".
		PlayerPrefs.SetString("car_engine_"+carNum, theValue);
	}
	/// <summary>
	/// Adds to the number before the underscore and keeps the part after it: "4_22" with addValue 3
	/// becomes "7_22". An unset car yields an empty string, which int.Parse rejects, so the car
	/// must have been seeded first.
	/// </summary>
	public void addToEngineOfCar(int carNum, int addValue) {
		//theValue-> string valueType_priceValue, eg: "4_145"
		int reducedValue = int.Parse(getEngineOfCar(carNum).Split('_')[0])+addValue;
		PlayerPrefs.SetString("car_engine_"+carNum, reducedValue+"_"+getEngineOfCar(carNum).Split('_')[1]);
	}
	public string getEngineOfCar(int carNum) {
		return PlayerPrefs.GetString("car_engine_"+carNum);
	}
	
	public void setSuspensionOfCar(int carNum, string theValue) {
		PlayerPrefs.SetString("car_suspension_"+carNum, theValue);
	}
	/// <summary>
	/// Same parse-and-rewrite as addToEngineOfCar, on the suspension key: "6_22" with addValue -2
	/// becomes "4_22".
	/// </summary>
	public void addToSuspensionOfCar(int carNum, int addValue) {
		//theValue-> string valueType_priceValue, eg: "4_145"
		int reducedValue = int.Parse(getSuspensionOfCar(carNum).Split('_')[0])+addValue;
		PlayerPrefs.SetString("car_suspension_"+carNum, reducedValue+"_"+getSuspensionOfCar(carNum).Split('_')[1]);
	}
	public string getSuspensionOfCar(int carNum) {
		return PlayerPrefs.GetString("car_suspension_"+carNum);
	}
	
	public void setTireOfCar(int carNum, string theValue) {
		PlayerPrefs.SetString("car_tire_"+carNum, theValue);
	}
	/// <summary>
	/// Same parse-and-rewrite on the tire key.
	/// </summary>
	public void addToTireOfCar(int carNum, int addValue) {
		//theValue-> string valueType_priceValue, eg: "4_145"
		int reducedValue = int.Parse(getTireOfCar(carNum).Split('_')[0])+addValue;
		PlayerPrefs.SetString("car_tire_"+carNum, reducedValue+"_"+getTireOfCar(carNum).Split('_')[1]);
	}
	public string getTireOfCar(int carNum) {
		return PlayerPrefs.GetString("car_tire_"+carNum);
	}
	
	//Car num 
	public void setCurrentCarNumber(int theNum) {
		PlayerPrefs.SetInt("user_selected_car", theNum);
	}
	/// <summary>
	/// Returns 0 when no car was ever selected.
	/// </summary>
	public int getCurrentCarNumber() {
		return PlayerPrefs.GetInt("user_selected_car");
	}
	
	public void setIsTheCarPurchared(int carNum, bool theValue) {
		PlayerPrefs.SetInt("purchase_car_"+carNum, theValue ? 1 : 0);
	}
	
	/// <summary>
	/// Only a stored 1 counts as purchased; a missing key reads 0.
	/// </summary>
	public bool isTheCarPurchared(int carNum) {
		return PlayerPrefs.GetInt("purchase_car_"+carNum) == 1;
	}
	
	
	
	///////////For: ads and life preference/////////
	
	//If resume by ads will be give then, setting true; otherwise setting False;
	public void isResumeByAdsOrLife(bool theValue) {
		PlayerPrefs.SetInt(gameResumeByAdsOrLife, theValue ? 1 : 0);
	}
	
	/// <summary>
	/// Any positive stored value counts as true, while the setter writes only 0 or 1.
	/// </summary>
	public bool isResumeByAdsOrLife() {
		return PlayerPrefs.GetInt(gameResumeByAdsOrLife) > 0;
	}
	
	//Setting basic remaining life
	public void resetBasicLife(int theValue) {
		PlayerPrefs.SetInt(basicRemainingLife, theValue);
	}
	/// <summary>
	/// No clamping: 2 lives plus -3 stores -1.
	/// </summary>
	public void subtractOrAddToBasicLife(int theValue) {
		PlayerPrefs.SetInt(basicRemainingLife, getBasicRemainingLife()+theValue);
	}
	public int getBasicRemainingLife() {
		return PlayerPrefs.GetInt(basicRemainingLife);
	}
	
	//Setting purchased remaining life
	public void resetPurchasedLife(int theValue) {
		PlayerPrefs.SetInt(purchasedRemainingLife, theValue);
	}
	/// <summary>
	/// Also unclamped; a negative result is reset to 0 the next time getPurchasedRemainingLife
	/// reads it.
	/// </summary>
	public void subtractOrAddToPurchasedLife(int theValue) {
		PlayerPrefs.SetInt(purchasedRemainingLife, getPurchasedRemainingLife()+theValue);
	}
	public int getPurchasedRemainingLife() {
		//it was necessary for checking first time launch.
		if (PlayerPrefs.GetInt(purchasedRemainingLife) < 0)
			resetPurchasedLife(0);
		
		return PlayerPrefs.GetInt(purchasedRemainingLife);
	}

	public void setTillUnlockedTotalLevel(int theValue) {
		PlayerPrefs.SetInt(gameLevelUnlocked, theValue);
	}
	public int getTillUnlockedTotalLevel() {
		// Returns 0 until set; HomeScrollManager raises that to 1 on first view.
		return PlayerPrefs.GetInt(gameLevelUnlocked);
	}
	
	public void setTillUnlockedTotalCar(int theValue) {
		PlayerPrefs.SetInt(gameCarUnlocked, theValue);
	}
	public int getTillUnlockedTotalCar() {
		return PlayerPrefs.GetInt(gameCarUnlocked);
	}
	
	
	
	
	
	//Setting progress score of level
	public void setProgressScoreOfLevel(int levelNum, int theValue) {
		PlayerPrefs.SetInt("score_level_"+levelNum, theValue);
	}
	public int getProgressScoreOfLevel(int levelNum) {
		return PlayerPrefs.GetInt("score_level_"+levelNum);
	}
	
	
	//Setting total score
	public int getValueOfAdsIncrimator () {
		// Increments before reading, so every call changes the stored counter and the first call
		// ever returns 1.
		PlayerPrefs.SetInt(gameAdsIncrimator, PlayerPrefs.GetInt(gameAdsIncrimator)+1);
		return PlayerPrefs.GetInt(gameAdsIncrimator);
	}
	public void addToTotalScore(int theValue) {
		PlayerPrefs.SetInt(gameTotalScore, getTotalScore()+theValue);
	}
	public void subtractFromTotalScore(int theValue) {
		// Subtracts only when the score covers the amount. A score equal to the amount goes to 0.
		if (getTotalScore() >= theValue) {
			// Mathf.Abs subtracts the magnitude, so a negative amount also lowers the score: 10
			// with -5 passes the check and becomes 5.
			PlayerPrefs.SetInt(gameTotalScore, (getTotalScore()-Mathf.Abs(theValue)));
		}
	}
	public int getTotalScore() {
		return PlayerPrefs.GetInt(gameTotalScore);
	}
	
	//Setting Available Coin. Coin = Score i.e Ads remove, Next level, Furthure garage
	public void addToAvailableCoin(int theValue) {
		PlayerPrefs.SetInt(gameAvailableCoin, getAvailableTotalCoin()+theValue);
	}
	public void subtractFromAvailableCoin(int theValue) {
		// Subtracts only when the balance covers the amount. A balance equal to the price goes
		// to 0.
		if (getAvailableTotalCoin() >= theValue) {
			// With balance 50, a price of 60 leaves 50 untouched, and a negative amount also
			// lowers the balance because of Mathf.Abs.
			PlayerPrefs.SetInt(gameAvailableCoin, (getAvailableTotalCoin()-Mathf.Abs(theValue)));
		}
	}
	public int getAvailableTotalCoin() {
		return PlayerPrefs.GetInt(gameAvailableCoin);
	}
	
	//Setting review status
	public void isReviewDone(bool theValue) {
		PlayerPrefs.SetInt(userReviewStatus, theValue ? 1: 0);
	}
	public bool isReviewDone() {
		// Only a stored 1 counts as done.
		return (PlayerPrefs.GetInt(userReviewStatus) == 1);
	}
	
	
	
	
	
	//Setting Game BG Sound
	public void isBGMusicEnable(bool theValue) {
		// Stored inverted, 0 meaning enabled, so a fresh install with no key reads 0 and starts
		// with music on.
		PlayerPrefs.SetInt(gameBGMusicStatus, (theValue ? 0: 1));
	}
	public bool isBGMusicEnable() {
		return (PlayerPrefs.GetInt(gameBGMusicStatus) == 0);
	}
	
	
	//Setting Game SFX Sound
	public void isSFXEnable(bool theValue) {
		// Inverted like the music flag, so SFX default to on.
		PlayerPrefs.SetInt(gameSFXStatus, (theValue ? 0: 1));
	}
	public bool isSFXEnable() {
		return (PlayerPrefs.GetInt(gameSFXStatus) == 0);
	}
	
	//Setting Ads Remove Status
	public void isAdsRemovePurchased(bool theValue) {
		PlayerPrefs.SetInt("iap_ads_removed", (theValue ? 1: 0));
	}
	public bool isAdsRemovePurchased() {
		// Only a stored 1 counts; a missing key reads as not purchased.
		return (PlayerPrefs.GetInt("iap_ads_removed") == 1);
	}
	
	
	
	//////////////For Calendar Updates (Once per day or following days.)/////
	//Save time
	public void setSavedTimeForScoreUpdate () {
		//Time formatting: 04.08.2017 9:18:18 PM ... source: http://www.csharp-examples.net/string-format-datetime/        
		//format: = MM.dd.yyyy hh:mm:ss tt
		PlayerPrefs.SetString(savedTimeForScoreUpdate, DateTime.Now+"");
	}
	//Show time now
	//Source: http://stackoverflow.com/questions/19898543/c-sharp-convert-string-to-datetime-get-day-month-year-time-and-calculate-da
	//Source: http://stackoverflow.com/questions/1010153/calculate-difference-in-days-in-c-sharp
	public double getDiffOfScoreUpdateInSec() {
		// With nothing saved yet, a time 200 hours back is stored, so the first call returns about
		// 720000 seconds.
		if (String.IsNullOrEmpty(PlayerPrefs.GetString(savedTimeForScoreUpdate)))
			PlayerPrefs.SetString(savedTimeForScoreUpdate, DateTime.Now.AddHours(-200)+"");
				
		// The string was written with DateTime's default ToString and is parsed back with
		// Convert.ToDateTime, both using the current culture.
		TimeSpan diffTimeSpan = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString(savedTimeForScoreUpdate));
		
		// Rounds to whole seconds, e.g. 12.6 becomes 13.
		return Math.Round(double.Parse(diffTimeSpan.TotalSeconds+""));
	}
	
}
