using UnityEngine;

/// <summary>
/// Raises the fail flag that GameController polls each frame; only objects tagged Player count.
/// </summary>
public class Fail : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			GameController.FailedCheck = true;
		}
	}
}
