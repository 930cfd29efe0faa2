/*
 * Resets time scale to 1 and loads UIScene additively on top of the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UISceneLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        SceneManager.LoadScene("UIScene", LoadSceneMode.Additive);
	}
}
