using UnityEngine;

public class GameCarManager : MonoBehaviour {

	//What does this script do?
	/*
	 * It handles, which car will be presented in game.
	 * It contains all cars of all type
	 * It contains background images of all cars.
	 * 
	 * Each car has name (image name == car name)
	 */
	
    public static GameCarManager instance;
    
	//ID number: 15 (0-14)
	//Yellow, Red, Pink, DarkBlue, LightBlue
	//HondaCity, Accord, HyundaiElantra1, HyundaiElantra2, Avanti
	//Genesis, 300C, Mustang, ToyotaCamry, Lexsus
	//Make them available to Unity Editor Canvas as public values
	public Sprite[] ShowCarArray;
	
	//For: Game Screen
	public GameObject[] PlayableCarArray;
	
    void Awake () {
        // Unity's bool conversion is false for null or destroyed objects, so a destroyed instance
        // gets replaced.
        if (instance == false) {
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }

        DontDestroyOnLoad (gameObject);
    }
    
	// Use this for initialization
	void Start () {
		
	}
}
