using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Shows msgToast over the screen for a moment, then unloads its own additive scene.
/// </summary>
public class ElmevoToastManager : MonoBehaviour {

	public static string msgToast = string.Empty;
	public Text textToast;
	public float showSeconds = 2f;

	void Start () {
		textToast.text = msgToast;
		StartCoroutine(hideToast());
	}

	private IEnumerator hideToast() {
		// Uses a real-time wait, so the toast goes even while Time.timeScale is 0.
		yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(showSeconds));
		SceneManager.UnloadSceneAsync("ElmevoToastScene");
	}
}
