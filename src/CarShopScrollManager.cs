/*
 * Builds the car shop grid, with one cloned button per sprite in CarImageArray_1, labelled with
 * its number and unlock price. Car 0 and purchased cars open the garage for that car when clicked.
 * Locked cars get a shade material, and both the tile and its coin button try a coin purchase. A
 * purchase checks the balance, marks the car bought, charges the price, makes it current and loads
 * the garage. Short funds show a toast with the missing amount.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class CarShopScrollManager :MonoBehaviour{

	public RectTransform scrollPanel;
	public RectTransform btnHolderPanel;
	public GameObject SingleCarButton;
	public Material matUnlockedShade;
	public Sprite[] CarImageArray_1;
	public Text textAvailableCoin;
	public Button btnBack;
	
	/// <summary>
	/// Unlock price by car index, with index 0 free. It needs an entry for each car sprite, since
	/// the loop reads one per sprite.
	/// </summary>
	private int[] carUnlockedValueArray = {0, 3000,5000,7000,9000,12000,15000,17000,20000,22000,25000,30000,35000,40000,50000} ;

	private void Start(){
		Time.timeScale = 1f;
		textAvailableCoin.text = ""+DataPreferance.instance.getAvailableTotalCoin();
		
		
		btnBack.onClick.AddListener(() => {
			SceneManager.LoadScene("MainMenuHome");
		} );
		
		Color colorPanel;
		colorPanel = new Color();
		// new Color() is all zeros, so the holder panel's Image becomes fully transparent.
		colorPanel.a = 0;
		(btnHolderPanel.GetComponent("Image") as Image).color = colorPanel;
		
		if (carUnlockedValueArray.Length < CarImageArray_1.Length){
			Debug.LogError ("Please increase car purchase array---------");
		}
		
		for (int i = 0; i < CarImageArray_1.Length; i++){
			GameObject singleCarButtonClone = Instantiate(SingleCarButton);
			singleCarButtonClone.SetActive(true);
			ButtonCarSelection singleCarSelection = singleCarButtonClone.GetComponent<ButtonCarSelection>();
			singleCarSelection.TextCarNumber.text = (i+1)+"";
			singleCarSelection.TextUnlockValue.text = carUnlockedValueArray[i]+"";
			singleCarSelection.CarImage.GetComponent<Image>().sprite = CarImageArray_1[i];
			singleCarSelection.ImageForShade.GetComponent<Image>().material = null;
			singleCarSelection.ImageForShade.SetActive(false);
			
			if (DataPreferance.instance.isTheCarPurchared(i) || i == 0){
				singleCarSelection.LockIcon.SetActive(false);
				singleCarSelection.BtnVideoUnlock.SetActive(false);
				singleCarSelection.BtnCoinUnlock.SetActive(false);
				
				// A fresh local per iteration gives each listener its own index. Capturing the
				// loop variable itself would share one variable across all closures.
				int capturedNumber = i;
				singleCarSelection.GetComponent<Button>().onClick.AddListener(() => {
					DataPreferance.instance.setCurrentCarNumber(capturedNumber);
					SceneManager.LoadScene("CarGarage");
				} );
			}else{
				singleCarSelection.ImageForShade.SetActive(true);
				singleCarSelection.ImageForShade.GetComponent<Image>().material = matUnlockedShade;
				
				int capturedNumber = i;
				singleCarSelection.GetComponent<Button>().onClick.AddListener(() => {
					purchaseTheCarByCoin(capturedNumber);
				} );
				
				singleCarSelection.BtnCoinUnlock.GetComponent<Button>().onClick.AddListener(() => {
					purchaseTheCarByCoin(capturedNumber);
				} );
				
				singleCarSelection.BtnVideoUnlock.SetActive(false);
				
			}	
			
			// Passing false keeps the clone's local position and scale, so it sits inside the
			// holder panel's layout.
			singleCarButtonClone.transform.SetParent(btnHolderPanel, false);
		}
	}
	
	private void purchaseTheCarByCoin(int whichCar){
		if (DataPreferance.instance.getAvailableTotalCoin() < carUnlockedValueArray[whichCar]){
			// With 1000 coins and a 3000 price, the toast reads "Need more 2000 coins to
			// purchase".
			ElmevoToastManager. msgToast = "Need more "+(carUnlockedValueArray[whichCar]-DataPreferance.instance.getAvailableTotalCoin())+" coins to purchase";
			SceneManager.LoadScene("ElmevoToastScene", LoadSceneMode.Additive);
		}else{
			DataPreferance.instance.setIsTheCarPurchared(whichCar, true);
			DataPreferance.instance.subtractFromAvailableCoin(carUnlockedValueArray[whichCar]);
			DataPreferance.instance.setCurrentCarNumber(whichCar);
			SceneManager.LoadScene("CarGarage");
		}
	}
}
