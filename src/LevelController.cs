/*
 * Unlocks level buttons by hiding each lock object whose saved pref "gN" equals 1; GameController
 * writes gN when level N-1 is completed. The prefs are checked every frame, so a lock disappears
 * as soon as its pref is set. Once hidden, a lock is never shown again here, and level 1 has no
 * lock.
 */
using UnityEngine;
using UnityEngine.UI;
using UMPSDK;
using GameAnalyticsSDK;

public class LevelController : MonoBehaviour {

	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;




	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("g2") == 1) {

			lock2.SetActive (false);


		}

		if (PlayerPrefs.GetInt ("g3") == 1) {

			lock3.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g4") == 1) {

			lock4.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g5") == 1) {

			lock5.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g6") == 1) {

			lock6.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("g7") == 1) {

			lock7.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g8") == 1) {

			lock8.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g9") == 1) {

			lock9.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("g10") == 1) {

			lock10.SetActive (false);

		}



	}
}
