/*
 * On collision with an object tagged "tag_car", credits the score and stored coins by the 1, 5 or
 * 10 its own tag names, then plays a sound, spawns the particle prefab and destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BehaviourCoin : MonoBehaviour
{

	public GameObject particleCollectCoin;

	void OnCollisionEnter2D(Collision2D target)
	{
		if (target.gameObject.tag == "tag_car")
		{
			if (gameObject.tag == "tag_coinV1")
			{
				ScoreAndCoinManager.tempBestScore += 1f;
				DataPreferance.instance.addToAvailableCoin(1);
			}
			else if (gameObject.tag == "tag_coinV5")
			{
				ScoreAndCoinManager.tempBestScore += 5f;
				DataPreferance.instance.addToAvailableCoin(5);
			}
			else if (gameObject.tag == "tag_coinV10")
			{
				ScoreAndCoinManager.tempBestScore += 10f;
				DataPreferance.instance.addToAvailableCoin(10);
			}
			// This runs for any coin tag, so a coin with an unlisted tag still vanishes without
			// credit.
			SoundManagerGame.instance.playStopCollectCoinSound(true);
			Instantiate(particleCollectCoin, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
