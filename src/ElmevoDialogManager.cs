using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The dialog loaded over a level. desideCode 3 shows the result of the run that just ended.
/// </summary>
public class ElmevoDialogManager : MonoBehaviour {

	public static int desideCode;
	public Text textDialog;
	public Button btnHome;
	public Button btnRetry;

	void Start () {
		//Code 3: the run ended at the flag, upside down or out of fuel
		if (desideCode == 3) {
			if (UISceneManager.GameOverSuccess) {
				textDialog.text = "Level "+DataPreferance.currentLevelNumber+" complete";
			} else {
				textDialog.text = "Level "+DataPreferance.currentLevelNumber+" failed";
				SoundManagerGame.instance.playGameLose();
			}
		}

		btnHome.onClick.AddListener(() => {
			SceneManager.LoadScene("MainMenuHome");
		});

		btnRetry.onClick.AddListener(() => {
			//Same level again through the Interim Screen
			ElmevoInterimManager.msgInterim = "Loading...";
			ElmevoInterimManager.nextSceneName = "Level-"+DataPreferance.currentLevelNumber;
			ElmevoInterimManager.panelColorBG = "#73ad27";
			SceneManager.LoadScene("ElmevoInterimScene", LoadSceneMode.Additive);
		});
	}
}
