using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The loading screen: shows msgInterim on a panel of colour panelColorBG ("#rrggbb"), then loads
/// nextSceneName as the single scene.
/// </summary>
public class ElmevoInterimManager : MonoBehaviour {

	public static string msgInterim = string.Empty;
	public static string nextSceneName = string.Empty;
	public static string panelColorBG = "#000000";
	public Text textInterim;
	public Image panelBG;
	public float showSeconds = 1f;

	void Start () {
		textInterim.text = msgInterim;
		Color colorBG;
		if (ColorUtility.TryParseHtmlString(panelColorBG, out colorBG))
			panelBG.color = colorBG;
		StartCoroutine(loadNextScene());
	}

	private IEnumerator loadNextScene() {
		// Uses a real-time wait: a retry comes here while Time.timeScale is still 0.
		yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(showSeconds));
		SceneManager.LoadScene(nextSceneName);
	}
}
