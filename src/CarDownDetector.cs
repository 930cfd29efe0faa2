using UnityEngine;

public class CarDownDetector : MonoBehaviour
{

	#region Events
	
	/// <summary>
	/// Marks the car down when this trigger touches a collider tagged "tag_road".
	/// </summary>
	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.tag == "tag_road") {
			UISceneManager.isCarDown = true;
		}
	}

	#endregion
}
