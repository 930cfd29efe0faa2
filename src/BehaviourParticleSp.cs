/*
 * Keeps the attached particle system animating while the time scale is near zero by advancing it
 * with unscaled time each frame.
 */
using UnityEngine;

public class BehaviourParticleSp : MonoBehaviour
{
	void Update ()
	{
		if (Time.timeScale < 0.01f)
		{
			GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, true, false);
		}
	}
}
