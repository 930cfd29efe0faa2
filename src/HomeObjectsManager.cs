/*
 * Wires the home screen: Play and Settings move the home scroller by setting
 * HomeScrollManager.minPanelNum, while shop, garage and instructions load scenes. A coroutine
 * rewrites the coin label from DataPreferance every half second.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;

public class HomeObjectsManager : MonoBehaviour {

	public Text homeTotalCoin;	
	
	public Button btnPlay;
	public Button btnGoSettings;
	public Button btnPlayingInstruc;
	
	public Button CarShop;
	public Button CarGarage;
	
	//Home GameObjects
	public GameObject homeImgUmbrella1;
	public GameObject homeImgUmbrella2;
	public GameObject homeImgShadow1;
	public GameObject homeImgShadow2;
	public GameObject homeParticlePower;
	
	void Awake () {
	}
	
	void Start () {
		// 1 is the panel HomeScrollManager lerps to for level selection.
		btnPlay.onClick.AddListener(() => {
			//Scroll to Game Play Panel
			HomeScrollManager.minPanelNum = 1;
		});
		
		btnGoSettings.onClick.AddListener(() => {
			//Scroll to Game Setteings Panel
			HomeScrollManager.minPanelNum = -1;
		});
		
		CarShop.onClick.AddListener(() => {
			SceneManager.LoadScene("CarShop");
		});
		
		CarGarage.onClick.AddListener(() => {
			SceneManager.LoadScene("CarGarage");
		});

		btnPlayingInstruc.onClick.AddListener(() => {
			SceneManager.LoadScene("HowToPlayScene", LoadSceneMode.Additive);
		});
		
		// Polling keeps the label current after purchases or ad rewards made in other scenes.
		StartCoroutine(updateScoreText());
	}
	
	private IEnumerator updateScoreText() {
        while (true) {
			homeTotalCoin.text = DataPreferance.instance.getAvailableTotalCoin()+"";
            yield return StartCoroutine(ElmevoUtilities.WaitForRealTime(0.5f));
        }
    }
	
	void FixedUpdate () {
	}
	
	
	//For in Expired time Scene
	public void ReloadMyLevel () {
		// Reloads the active scene by build index, restarting it from scratch.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
