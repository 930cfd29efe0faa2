/*
 * Upgrade screen for the current car. Start shows the costs, the car sprite and the current
 * engine, tire and suspension levels, then wires the buttons. Each buy button checks the coin
 * total first. If funds are short, it sets a toast message and loads the toast scene additively.
 * Otherwise it adds one level to the current car, subtracts the cost and redraws the values. Back
 * returns to the car shop, and Play sets HomeScrollManager.minPanelNum to 1 before loading the
 * main menu.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class CarGarageManager : MonoBehaviour{

	public Button btnBack, btnPlay, btnBuyEngine, btnBuyTire, btnBuySuspension;
	public Text availableCoin, engineCost, engineValue, tireCost, tireValue, suspensionCost, suspensionValue;
	public Image carImage;
	public Sprite[] CarImageArray_2;
	private int carEngineCost = 900, carSuspensionCost= 700, carTireCost = 500;

	private void Start(){
		Time.timeScale = 1f;
		engineCost.text = carEngineCost + "";
		tireCost.text = carTireCost + "";
		suspensionCost.text = carSuspensionCost + "";
		// The current car number indexes CarImageArray_2 directly, so the array needs an entry for
		// every car index.
		carImage.sprite = CarImageArray_2[DataPreferance.instance.getCurrentCarNumber()];
	
		showCarRelatedData();
		
		btnBack.onClick.AddListener(() => {
			SceneManager.LoadScene("CarShop");
		} );
		
		btnPlay.onClick.AddListener(() => {
			HomeScrollManager.minPanelNum = 1;
			SceneManager.LoadScene("MainMenuHome");
		} );
		
		btnBuyEngine.onClick.AddListener(() => {
			// A balance equal to the cost is accepted; only a smaller balance is refused.
			if (DataPreferance.instance.getAvailableTotalCoin() < carEngineCost){
				ElmevoToastManager. msgToast = "You have "+DataPreferance.instance.getAvailableTotalCoin()+" coins only";
				SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
			}else{
				DataPreferance.instance.addToEngineOfCar(DataPreferance.instance.getCurrentCarNumber(),1);
				DataPreferance.instance.subtractFromAvailableCoin(carEngineCost);
				showCarRelatedData();
			}
			
		} );
		
		btnBuyTire.onClick.AddListener(() => {
			if (DataPreferance.instance.getAvailableTotalCoin() < carTireCost){
				ElmevoToastManager. msgToast = "You have "+DataPreferance.instance.getAvailableTotalCoin()+" coins only";
				SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
			}else{
				DataPreferance.instance.addToTireOfCar(DataPreferance.instance.getCurrentCarNumber(),1);
				DataPreferance.instance.subtractFromAvailableCoin(carTireCost);
				showCarRelatedData();
			}
			
		} );
		
		btnBuySuspension.onClick.AddListener(() => {
			if (DataPreferance.instance.getAvailableTotalCoin() < carSuspensionCost){
				ElmevoToastManager. msgToast = "You have "+DataPreferance.instance.getAvailableTotalCoin()+" coins only";
				SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
			}else{  
				DataPreferance.instance.addToSuspensionOfCar(DataPreferance.instance.getCurrentCarNumber(),1);
				DataPreferance.instance.subtractFromAvailableCoin(carSuspensionCost);
				showCarRelatedData();
			}
		} );
		
	}
	 private void showCarRelatedData () {
			availableCoin.text = ""+DataPreferance.instance.getAvailableTotalCoin();
			// Each stored value is split at '_' and shown as first/second, so "2_5" appears as
			// 2/5. The value must contain '_', because index 1 is read.
			engineValue.text = DataPreferance.instance.getEngineOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[0] 
			+ "/"+DataPreferance.instance.getEngineOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[1];
			
			suspensionValue.text = DataPreferance.instance.getSuspensionOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[0] 
			+ "/"+DataPreferance.instance.getSuspensionOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[1];
			
			tireValue.text = DataPreferance.instance.getTireOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[0] 
			+ "/"+DataPreferance.instance.getTireOfCar(DataPreferance.instance.getCurrentCarNumber()).Split('_')[1];
	 }
	
}
