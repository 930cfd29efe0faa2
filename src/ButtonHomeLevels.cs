/*
 * Holds the text and object references for one level button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHomeLevels : MonoBehaviour
{
     public Text TextLevelNumber;
	 public GameObject TextBestScore,BtnVideoUnlock,LockIcon;
}
