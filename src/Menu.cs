/*
 * Runs the main menu. Start shows either the main panel with a timed loading overlay or, when a
 * finished level's Next button has set GameController.NextCheck, the level list directly. Level
 * buttons store the chosen level in the static Counter and run the load coroutine. That coroutine
 * shows the loading overlay and ad calls, then loads the shared "Level1" scene, where
 * GameController reads Counter to pick the level. Control buttons save the "Control" pref that
 * GameController reads when a level starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UMPSDK;
using GameAnalyticsSDK;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Counter is static, so it survives the scene load; the Level buttons set values 1 to 10, and
	/// GameController sets up no level for any other value.
	/// </summary>
	public static int Counter;



	public GameObject main;
	public GameObject Levels;
	public GameObject loading;


	void Start () {

        ADManager.ShowBanner( 1 );
        ADManager.ShowNativeBanner_Large2(300, 250, 9,"Large2");

        Time.timeScale = 1f;
		if (GameController.NextCheck) {

            ADManager.HideNativeBanner( "Large" );

            main.SetActive (false);
			Levels.SetActive(true);

		}
		else {
			StartCoroutine (loadingstart());
			main.SetActive (true);

		}

	}



	
	// Update is called once per frame
	void Update () {
		
	}

	public void Button(){

		PlayerPrefs.SetString ("Control", "Button");

	}

	public void Tilt(){

		PlayerPrefs.SetString ("Control", "Tilt");

	}

	public void Steer(){

		PlayerPrefs.SetString ("Control", "Steering");

	}





	public void More(){
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		
	}

	public void Rateus(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");

	}


	public void Backpress () {

        ADManager.BackPress();


    }


	public void pauseadd () {

		ADManager.Paused();
	
	}


	public void Showadd(){
        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );
    }

	public void Hideadd(){
        ADManager.HideNativeBanner( "Large2" );
    }

	public void Exit(){
		Application.Quit ();

	}

	public void Level1(){

		

		Counter = 1;
		StartCoroutine("load");
	}
	public void Level2(){

		

		Counter = 2;
		StartCoroutine("load");

	}
	public void Level3(){

		

		Counter = 3;
		StartCoroutine("load");

	}
	public void Level4(){

		

		Counter = 4;
		StartCoroutine("load");

	}
	public void Level5(){

		

		Counter = 5;
		StartCoroutine("load");

	}
	public void Level6(){

		

		Counter = 6;
		StartCoroutine("load");

	}
	public void Level7(){

		

		Counter = 7;
		StartCoroutine("load");

	}
	public void Level8(){

		

		Counter = 8;
		StartCoroutine("load");

	}
	public void Level9(){
		
		

		Counter = 9;
		StartCoroutine("load");

	}
	public void Level10(){

		

		Counter = 10;
		StartCoroutine("load");

	}


	/// <summary>
	/// This coroutine is started by name, so renaming the method breaks every Level button. Its two
	/// waits add up to 5 scaled seconds, at the time scale of 1 that Start sets, before the scene
	/// loads.
	/// </summary>
	IEnumerator load () {


		loading.SetActive (true);
        ADManager.ShowNativeBanner_Large( 300 , 250 , 7 , "Large" );
        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );
        yield return new WaitForSeconds (2f);
        ADManager.ShowInterstitial();
        yield return new WaitForSeconds (3f);
        SceneManager.LoadScene ("Level1");

		yield return new WaitForSeconds (1f);
		loading.SetActive (false);
        ADManager.HideNativeBanner( "Large" );
        ADManager.HideNativeBanner( "Large2" );
    }

	IEnumerator loadingstart () {

        ADManager.ShowNativeBanner_Large( 300 , 250 , 7 , "Large" );
        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );

        loading.SetActive (true);
        yield return new WaitForSeconds (2f);
        ADManager.ShowInterstitial();
        yield return new WaitForSeconds (3f);
        loading.SetActive (false);
        ADManager.HideNativeBanner( "Large" );
        ADManager.HideNativeBanner( "Large2" );
    }
}
