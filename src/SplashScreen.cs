/*
 * Waits two seconds, then loads the MainMenuHome scene asynchronously, yielding each frame until
 * the load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    
    // Use this for initialization
    void Start () {
        StartCoroutine(LoadNewScene());
    }

    IEnumerator LoadNewScene()
    {

        yield return new WaitForSeconds(2);

        AsyncOperation async = SceneManager.LoadSceneAsync("MainMenuHome");

        while (!async.isDone)
        {
            yield return null;
        }

    }
}
