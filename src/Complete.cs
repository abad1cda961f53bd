using UnityEngine;

/// <summary>
/// Raises the static flag that GameController polls each frame; only objects tagged Player count.
/// </summary>
public class Complete : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			print ("complete");
			GameController.CompleteCheck = true;

		}

	}
}
