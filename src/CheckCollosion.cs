/*
 * On every physics step of contact, logs as an error the name of each object still touching this
 * one.
 */
using UnityEngine;

public class CheckCollosion : MonoBehaviour {

	void OnCollisionStay2D (Collision2D coll) {
		Debug.LogError ("Elmevo24---------: " + coll.gameObject.name);
	}
}
