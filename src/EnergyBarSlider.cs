using UnityEngine.UI;
using System.Collections;
using UnityEngine;

/// <summary>
/// Drains a static fuel value from 1.0 to 0 and marks the run as out of fuel when it reaches 0.
/// </summary>
public class EnergyBarSlider : MonoBehaviour {

	public static float currentEnergy = 1.0f;
	public GameObject lowEnergyText;
	public Slider mySlider;
	
	// Use this for initialization
	void Start () {
		// The static value survives scene loads, so it must be reset each time this bar starts.
		currentEnergy = 1.0f; //Contains System Instance >> required here
	
		lowEnergyText.SetActive (false);
		StartCoroutine(BlinkLowEnergy ());
	}
	
	// Update is called once per frame
	void Update () {
		if (currentEnergy > 0) {
			// The drain is per frame, not per second. 1.0 / 0.0004 = 2500 frames, about 42 s at 60
			// fps.
			currentEnergy-=0.0004f;//This time settles all speed arrangement
			mySlider.value = currentEnergy;			
		} else {
			UISceneManager.hasFuel = false;
		}
	}
	
	public IEnumerator BlinkLowEnergy () {
		while(true) {
			// Shows the warning and plays its sound once per 1.4 s cycle below 30% fuel, except
			// while the pause dialog is up.
			if (currentEnergy < 0.3 && !(UISceneManager.isPauseDialogShowing)) {
				lowEnergyText.SetActive(true);
				SoundManagerGame.instance.playLowEnergy();
			}
			//Blinking (Slowly)
			yield return new WaitForSeconds (0.7f);
			lowEnergyText.SetActive(false);
			yield return new WaitForSeconds (0.7f);
		}
	}
	
}
