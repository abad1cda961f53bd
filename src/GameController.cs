/*
 * Runs one driving level. Start reads Menu.Counter and the saved "car" and "Control" prefs to turn
 * on one level object, one scenery set, one car and the RCC steering mode, and it resets the
 * static flags. Each frame, Update checks CompleteCheck (set by the Complete trigger) and
 * FailedCheck. It then starts the Comp or FailWait coroutine, which slows time and ends in
 * Complete() or Fail() to show an end panel. Pause, Resume, Restart, Home and Next are public
 * button handlers, and the end and pause panels nearly freeze time rather than stopping it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
using UMPSDK;
using CnControls;

public class GameController : MonoBehaviour {

	public GameObject Failed;
	public GameObject Completed;
	public GameObject Paused;
	public GameObject Pausedbtn;
	public GameObject Controlls;

	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7 ;
	public GameObject Car8;

	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;

	public GameObject Completecam;
	public GameObject ROckay;
	public GameObject Desert;
	public GameObject village;
	public GameObject sound;
	public GameObject RccCamera;
	public GameObject Infopanel;
	public Texture[] Bodycolor;

	/// <summary>
	/// These flags are static, so their values outlive scene loads; Start clears all five each time
	/// a level scene begins.
	/// </summary>
	public static bool CompleteCheck;
	public static bool FailedCheck;
	public static bool NextCheck;
	public static bool camcheck;
	public static bool rotatecheck;

	/// <summary>
	/// Update fills these again by tag search every frame, and each is null whenever no object
	/// carries its tag at that moment.
	/// </summary>
	private GameObject car;
	private GameObject cam;
	private GameObject fire;
	private GameObject body;
	private GameObject fire2;
	private GameObject body2;
	private GameObject body3;

	public Material Body;

	/// <summary>
	/// Fail, Complete and Pause hide this object, and only Resume shows it again.
	/// </summary>
	public GameObject came;



	// Use this for initialization
	void Start () {
		
		rotatecheck = false;
        ADManager.HideNativeBanner( "Large" );
        ADManager.HideNativeBanner( "Large2" );
        // Time.timeScale is global and survives scene loads, so a restart from a nearly frozen
        // panel would otherwise begin frozen.
        Time.timeScale = 1f;

		// Only level 1 shows the info panel, 1.5 seconds after start.
		if (Menu.Counter == 1) {

			StartCoroutine (info());
		}

		FailedCheck = false;
		CompleteCheck = false;
		NextCheck = false;
		camcheck = false;
		// At most one of the three branches matches; if the pref holds any other string, the RCC
		// settings keep the values they already had.
		if (PlayerPrefs.GetString ("Control") == "Button") {

			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;

		}


		if (PlayerPrefs.GetString ("Control") == "Tilt") {

			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;

		}


		if (PlayerPrefs.GetString ("Control") == "Steering") {

			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;

		}

		// Odd levels use the ROckay scenery and even levels the Desert scenery; a Counter outside
		// 1 to 10 turns on no level and leaves both sceneries as placed.
		if (Menu.Counter == 1) {
			Level1.SetActive (true);
			ROckay.SetActive (true);
			Desert.SetActive (false);
		}
		if (Menu.Counter == 2) {
			Level2.SetActive (true);
			Desert.SetActive (true);
			ROckay.SetActive (false);
		}

		if (Menu.Counter == 3) {
			Level3.SetActive (true);
			ROckay.SetActive (true);
			Desert.SetActive (false);
		}
		if (Menu.Counter == 4) {
			Level4.SetActive (true);
			Desert.SetActive (true);
			ROckay.SetActive (false);
		}

		if (Menu.Counter == 5) {
			Level5.SetActive (true);
			ROckay.SetActive (true);
			Desert.SetActive (false);
		}
		if (Menu.Counter == 6) {
			Level6.SetActive (true);
			Desert.SetActive (true);
			ROckay.SetActive (false);
		}

		if (Menu.Counter == 7) {
			Level7.SetActive (true);
			ROckay.SetActive (true);
			Desert.SetActive (false);
		}
		if (Menu.Counter == 8) {
			Level8.SetActive (true);
			Desert.SetActive (true);
			ROckay.SetActive (false);
		}

		if (Menu.Counter == 9) {
			Level9.SetActive (true);
			ROckay.SetActive (true);
			Desert.SetActive (false);
		}
		if (Menu.Counter == 10) {
			Level10.SetActive (true);
			Desert.SetActive (true);
			ROckay.SetActive (false);
		}


		// Values 9 and up, and 0 when the pref is unset, show no car.
		if (PlayerPrefs.GetInt ("car") == 1) {
		
			Car1.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("car") == 2) {

			Car2.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("car") == 3) {

			Car3.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("car") == 4) {

			Car4.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("car") == 5) {
			print ("mmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmm");

			Car5.SetActive (true);

		}

		if (PlayerPrefs.GetInt ("car") == 6) {

			Car6.SetActive (true);

		}

		if (PlayerPrefs.GetInt ("car") == 7) {

			Car7.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("car") == 8) {

			Car8.SetActive (true);

		}


		// On odd levels every car, active or not, is moved to the start point. Yaw is fixed, while
		// pitch and roll come from this controller's own rotation. Car1 alone sits at z 1.33
		// instead of 2.41, and on even levels the cars keep their scene positions.
		if (Menu.Counter == 1 || Menu.Counter == 3 || Menu.Counter == 5 || Menu.Counter == 7 || Menu.Counter == 9) {
			Car1.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  1.33f);
			var angles = transform.rotation.eulerAngles;
			angles.y = 84.22501f;
			Car1.transform.rotation = Quaternion.Euler (angles);


			Car2.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles2 = transform.rotation.eulerAngles;
			angles2.y = 84.22501f;
			Car2.transform.rotation = Quaternion.Euler (angles2);

			Car3.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles3 = transform.rotation.eulerAngles;
			angles3.y = 84.22501f;
			Car3.transform.rotation = Quaternion.Euler (angles3);

			Car4.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles4 = transform.rotation.eulerAngles;
			angles4.y = 84.22501f;
			Car4.transform.rotation = Quaternion.Euler (angles4);
				
			Car5.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles5 = transform.rotation.eulerAngles;
			angles5.y = 84.22501f;
			Car5.transform.rotation = Quaternion.Euler (angles5);

			Car6.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles6 = transform.rotation.eulerAngles;
			angles6.y = 84.22501f;
			Car6.transform.rotation = Quaternion.Euler (angles6);

			Car7.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles7 = transform.rotation.eulerAngles;
			angles7.y = 84.22501f;
			Car7.transform.rotation = Quaternion.Euler (angles7);

			Car8.transform.position = new Vector3 (-407.4f ,  -12.59f  ,  2.41f);
			var angles8 = transform.rotation.eulerAngles;
			angles8.y = 84.22501f;
			Car8.transform.rotation = Quaternion.Euler (angles8);
		}
	
	}

	/// <summary>
	/// Only sets the static rotatecheck flag, which Start clears again on the next level load.
	/// </summary>
	public void rutate(){
		rotatecheck = true;

	}





	
	// Update is called once per frame
	void Update () {
		// These tags are looked up every frame; FailWait needs "fire" and "fire2" to exist at
		// failure.
		car = GameObject.FindGameObjectWithTag ("Player");
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		fire = GameObject.FindGameObjectWithTag ("fire");
		body = GameObject.FindGameObjectWithTag ("Body");
		fire2 = GameObject.FindGameObjectWithTag ("fire2");
		body2 = GameObject.FindGameObjectWithTag ("Body2");
		body3 = GameObject.FindGameObjectWithTag ("Body3");




		// Each flag is cleared once its coroutine starts, so it runs once per event. When both are
		// set in the same frame, the failure wins and the finish is dropped.
		if (FailedCheck) {

			StartCoroutine (FailWait());

			FailedCheck = false;
			CompleteCheck = false;

		}
		// Finishing level N writes pref "g" + (N+1) = 1, which LevelController reads to hide lock
		// N+1; for example, Counter 3 writes "g4". Level 10 writes "g11", for which
		// LevelController has no lock.
		if (CompleteCheck && !FailedCheck) {
			StartCoroutine (Comp ());

			CompleteCheck = false;
			if (Menu.Counter == 1) {
				print ("10unlock");
				PlayerPrefs.SetInt ("g2", 1);
			}
			if (Menu.Counter == 2) {
				PlayerPrefs.SetInt ("g3", 1);
			}
			if (Menu.Counter == 3) {
				PlayerPrefs.SetInt ("g4", 1);
			}
			if (Menu.Counter == 4) {
				PlayerPrefs.SetInt ("g5", 1);
			}
			if (Menu.Counter == 5) {
				PlayerPrefs.SetInt ("g6", 1);
			}
			if (Menu.Counter == 6) {
				PlayerPrefs.SetInt ("g7", 1);
			}
			if (Menu.Counter == 7) {
				PlayerPrefs.SetInt ("g8", 1);
			}
			if (Menu.Counter == 8) {
				PlayerPrefs.SetInt ("g9", 1);
			}
			if (Menu.Counter == 9) {
				PlayerPrefs.SetInt ("g10", 1);
			}
			if (Menu.Counter == 10) {
				PlayerPrefs.SetInt ("g11", 1);
			}
		}


	}

	/// <summary>
	/// Reloads the current scene by build index, so Start runs again and resets the flags, time
	/// scale and level setup.
	/// </summary>
	public void Restart () {
		SceneManager.LoadScene( SceneManager.GetActiveScene().buildIndex ) ;

	}



	public void Fail()
	{
		
		// Time is set to a tiny nonzero scale, so anything waiting on scaled time, such as
		// WaitForSeconds, effectively stalls until Resume or a scene load resets the scale.
		Time.timeScale=0.000001f;


		Failed.SetActive (true);
		Pausedbtn.SetActive (false);
		Controlls.SetActive(false);
		sound.SetActive(false);
		came.SetActive (false);





        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );
        ADManager.Paused();



	}

	public void Complete()
	{

		// Comp calls this after its slow-motion shot; it gives the same near-freeze and hidden HUD
		// as Fail, with the completed panel instead.
		Time.timeScale = 0.000001f;

		Completed.SetActive (true);
		Pausedbtn.SetActive (false);
		Controlls.SetActive(false);
		sound.SetActive(false);

        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );
        ADManager.Paused();






		came.SetActive (false);

	}


	public void Pause()
	{

		Time.timeScale = 0.000001f;

		Paused.SetActive (true);
		Pausedbtn.SetActive (false);
		Controlls.SetActive(false);
		sound.SetActive(false);
		came.SetActive (false);



        ADManager.ShowNativeBanner_Large2( 300 , 250 , 9 , "Large2" );
        ADManager.Paused();


	}
	/// <summary>
	/// Reverses Pause only and leaves the Failed and Completed panels as they are.
	/// </summary>
	public void Resume()
	{
        ADManager.HideNativeBanner( "Large2" );
  
  
        Time.timeScale = 1f;
        Paused.SetActive (false);
		Pausedbtn.SetActive (true);
		Controlls.SetActive (true);
		sound.SetActive (true);
		came.SetActive(true);

	}


	/// <summary>
	/// Loads the menu without setting NextCheck, so Menu.Start shows the main panel and its loading
	/// sequence.
	/// </summary>
	public void Home()
	{
        ADManager.HideNativeBanner( "Large2" );
        ADManager.HideNativeBanner( "Large" );


		SceneManager.LoadScene ("Menu");

	}

	public void MOre()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	/// <summary>
	/// LoadScene takes effect after the current frame, so NextCheck is set in time for Menu.Start
	/// to open the level list directly.
	/// </summary>
	public void Next(){



        ADManager.HideNativeBanner( "Large" );
        ADManager.HideNativeBanner( "Large2" );

        SceneManager.LoadScene("Menu");

		NextCheck = true;

	}

	/// <summary>
	/// WaitForSeconds counts scaled time: at timeScale 0.2, each 0.2-second wait lasts about one
	/// real second, so the fire effects play for roughly two real seconds before Fail.
	/// </summary>
	IEnumerator FailWait () {
		print ("cccccccccccccccccccccccccccccccccc");
		Controlls.SetActive(false);
		camcheck = true;
		Time.timeScale = 0.2f;
		fire.GetComponent<ParticleSystem> ().Play ();
		fire.GetComponent <AudioSource>().Play();
		fire2.GetComponent<ParticleSystem> ().Play ();
		fire2.GetComponent <AudioSource>().Play();

		yield return new WaitForSeconds (0.2f);
		sound.SetActive(false);
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 1f;
		Fail ();
		
	}

	/// <summary>
	/// Waits 1.5 seconds at normal speed, then nearly freezes the game until Skip hides the panel
	/// and restores speed.
	/// </summary>
	IEnumerator  info(){
		yield return new WaitForSeconds (1.5f);
		Infopanel.SetActive (true);
		Time.timeScale = 0.0001f;
	
	}

	/// <summary>
	/// Turns on the finish camera and plays at half speed, so the 2-second scaled wait lasts about
	/// 4 real seconds before Complete shows the panel.
	/// </summary>
	IEnumerator  Comp () {
		Completecam.SetActive (true);
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1f;
		this.Complete ();

	}

	public void Skip(){
		Infopanel.SetActive (false);
		Time.timeScale = 1f;


	}





}
