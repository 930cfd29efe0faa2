using UnityEngine;

public class CarSliderManager : MonoBehaviour
{
	public UnityEngine.UI.Slider carSlider;
	private float carStartPosition;
	private float carEndPosition;
	public static float roadParcent = 0;
	
	
	void Start(){
		carStartPosition = SmoothCameraForCar.gameMainCar.transform.position.x;
		GameObject lastPointObj = GameObject.Find("FinishingFlag");
		if (!lastPointObj) {
			Debug.LogError ("Elmevo----: No Finishing Flag!");
		}else{
			carEndPosition = lastPointObj.transform.position.x;
		}
	}
	
	void FixedUpdate(){
		// Progress value for the slider: the distance driven over the distance from the start to
		// the flag.
		carSlider.value = (SmoothCameraForCar.gameMainCar.transform.position.x - carStartPosition)/(carEndPosition - carStartPosition);
		// Percentage form, e.g. 0.42 becomes 42.
		roadParcent = carSlider.value*100;
	}
}
