/*
 * On the first hit by a tag_car collider, the flag plays the win sound, marks a successful game
 * over and freezes game time; isReches blocks any repeat.
 */
using UnityEngine;

public class BehaviourFlag : MonoBehaviour
{
	#region Unity lifecycle
	
	private bool isReches;
	
	void OnCollisionEnter2D(Collision2D target) {
		if (target.gameObject.tag == "tag_car" && !isReches) {

		    isReches = true;
		    SoundManagerGame.instance.playGameWin();
			
			UISceneManager.GameOverSuccess = true;
			Time.timeScale = 0f;
		}
	}

	#endregion
}
