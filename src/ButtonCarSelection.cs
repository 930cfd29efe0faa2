/*
 * Holds the UI references of one car tile, which CarShopScrollManager fills in and toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCarSelection : MonoBehaviour
{
	public Text TextCarNumber;
	public Text TextUnlockValue;
	public GameObject CarImage, LockIcon, ImageForShade,BtnCoinUnlock,BtnVideoUnlock;
}
