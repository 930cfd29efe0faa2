/*
 * When a collider tagged tag_car hits this pickup, it plays the collect sound, spawns the collect
 * particles here, refills energy to 1 and destroys itself.
 */
using UnityEngine;

public class BehaviourEnergy : MonoBehaviour
{
	#region Unity lifecycle

	public GameObject particleCollectEnergy;
	
	void OnCollisionEnter2D(Collision2D target) {
		if (target.gameObject.tag == "tag_car") {
		    SoundManagerGame.instance.playCollectEnergy();
            Instantiate(particleCollectEnergy, transform.position, transform.rotation);
			EnergyBarSlider.currentEnergy = 1f;
			Destroy(gameObject);
		}
	}

	#endregion
}
