using UnityEngine;
using System.Collections;

/// <summary>
/// A trigger zone that quickly steps time down to 0.3, holds it for 2 scaled seconds (about 6.7 s
/// of real time), then sets it back to 1.
/// </summary>
public class slow : MonoBehaviour {
private GameObject cam;
	private GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		


		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			// A second entry before the first run ends starts the run over.
			StopAllCoroutines ();
			StartCoroutine("speed");
		}

	}

	IEnumerator speed () {
		

		Time.timeScale = 0.9f;
		yield return new WaitForSeconds (0.001f);
		Time.timeScale = 0.8f;
		yield return new WaitForSeconds (0.001f);
		Time.timeScale = 0.7f;
		yield return new WaitForSeconds (0.001f);
		Time.timeScale = 0.6f;
		yield return new WaitForSeconds (0.001f);
		Time.timeScale = 0.3f;

		yield return new WaitForSeconds (2f);
		Time.timeScale = 1f;

	}

}
