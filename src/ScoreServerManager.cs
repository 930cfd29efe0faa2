using UnityEngine;

/// <summary>
/// Keeps the player's best time of each level, in whole seconds, in PlayerPrefs beside
/// DataPreferance's level scores. Nothing is sent anywhere. Lives across scene loads.
/// </summary>
public class ScoreServerManager : MonoBehaviour {

	public static ScoreServerManager instance;

	void Awake () {
		// The first instance is kept. Any later copy is destroyed.
		if (!instance) {
			instance = this;
		} else {
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	//Best time of a level in seconds, 0 when there is none
	public int getMyBestScoreOfLevel(int levelNum) {
		return PlayerPrefs.GetInt("best_score_level_"+levelNum);
	}
	public void setMyBestScoreOfLevel(int theValue, int levelNum) {
		PlayerPrefs.SetInt("best_score_level_"+levelNum, theValue);
	}
}
