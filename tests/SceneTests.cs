/*
 * Plays the Menu and Level1 scenes that Program builds, pressing their scripts' buttons and
 * running frames through the stub player loop. The constructor resets the static state the scripts
 * share across scene loads, registers the two scenes and captures the console, so ad and URL calls
 * can be checked as printed lines; Dispose puts the console back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Menu and Level1 scenes as the start builds them, played through their scripts' buttons.
/// </summary>
public class SceneTests : IDisposable {
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public SceneTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		// Menu.Counter and GameController.NextCheck are static, so without this a level number or
		// a pending return from one test would leak into the next.
		Menu.Counter = 0;
		GameController.NextCheck = false;
		Program.Register ();
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	string [] Lines => output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);

	static string Scene => SceneManager.GetActiveScene ().name;

	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Looks at every object, active or not, in creation order; First throws when the loaded scene
	/// has no such script.
	/// </summary>
	static T Script<T> () {
		return PlayerLoop.Objects.Select (o => o.GetComponent<T> ()).First (script => script != null);
	}

	/// <summary>
	/// The load happens at the end of one frame, and the new scene starts in the next.
	/// </summary>
	static void Load (string scene) {
		SceneManager.LoadScene (scene);
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
	}

	/// <summary>
	/// Counter picks the level and the car pref picks the car, as the level tests show: Play (4, 3)
	/// shows Level4 and Car3.
	/// </summary>
	static void Play (int level, int car) {
		Menu.Counter = level;
		PlayerPrefs.SetInt ("car", car);
		Load ("Level1");
	}

	[Fact]
	public void MenuStartsBehindTheLoadingScreenAndAfterNextOpensTheLevelList () {
		Load ("Menu");
		Assert.Contains ("ADManager.ShowBanner (1)", Lines);
		Assert.True (Shown ("loading") && Shown ("main"));
		// The interstitial comes about two seconds after the menu starts: not by 1.9 s, but by 2.1
		// s.
		PlayerLoop.Run (1.9f);
		Assert.DoesNotContain ("ADManager.ShowInterstitial ()", Lines);
		PlayerLoop.Run (0.2f);
		Assert.Contains ("ADManager.ShowInterstitial ()", Lines);
		// At 5.1 s the loading screen is gone and the main panel remains.
		PlayerLoop.Run (3f);
		Assert.False (Shown ("loading"));
		Assert.True (Shown ("main"));
		Play (2, 1);
		// Next returns to the menu, which then opens on the level list instead of the main panel;
		// the two frames let the load happen and the new menu start.
		Script<GameController> ().Next ();
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
		Assert.Equal ("Menu", Scene);
		Assert.True (Shown ("Levels"));
		Assert.False (Shown ("main") || Shown ("loading"));
	}

	[Theory]
	[InlineData ("Button", false, false)]
	[InlineData ("Tilt", true, false)]
	[InlineData ("Steer", false, true)]
	[InlineData (null, true, true)]
	public void ControlChoiceReachesTheSteeringSettingsInTheLevel (string button, bool accelerometer, bool wheel) {
		// Both flags start true so each button visibly sets or clears them; with no button pressed
		// they stay true.
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		Load ("Menu");
		if (button != null)
			typeof (Menu).GetMethod (button).Invoke (Script<Menu> (), null);
		Play (2, 1);
		Assert.Equal (accelerometer, RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Equal (wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void LevelButtonLoadsTheLevelSceneAfterFiveSecondsWithTheInterstitialAfterTwo () {
		Load ("Menu");
		PlayerLoop.Run (5.5f);
		// 5.5 s clears the start-up loading screen, and clearing the output keeps its interstitial
		// out of the checks below.
		output.GetStringBuilder ().Clear ();
		Script<Menu> ().Level3 ();
		Assert.Equal (3, Menu.Counter);
		Assert.True (Shown ("loading"));
		PlayerLoop.Run (1.9f);
		Assert.DoesNotContain ("ADManager.ShowInterstitial ()", Lines);
		PlayerLoop.Run (0.2f);
		Assert.Contains ("ADManager.ShowInterstitial ()", Lines);
		// After 4.9 s the level has not loaded; by 5.1 s it has, the load landing at the end of a
		// frame near 5 s.
		PlayerLoop.Run (2.8f);
		Assert.Equal ("Menu", Scene);
		PlayerLoop.Run (0.2f);
		Assert.Equal ("Level1", Scene);
		PlayerLoop.Run (2f);
		Assert.True (Shown ("Level3"));
		// Assert.Single demands that the large banner is hidden exactly once.
		Assert.Single (Lines, "ADManager.HideNativeBanner (Large)");
	}

	[Fact]
	public void MoreAndRateusOpenTheStorePagesAndExitQuitsAndTheLevelsMoreOpensTheDeveloperPage () {
		Load ("Menu");
		output.GetStringBuilder ().Clear ();
		var menu = Script<Menu> ();
		menu.More ();
		menu.Rateus ();
		// Exit prints Quit through Application.Quit, which in Program would also end the command
		// loop.
		menu.Exit ();
		Assert.Equal (new [] {
			"OpenURL https://play.google.com/store/apps/developer?id=Example+Studio",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.game",
			"Quit" }, Lines);
		Play (2, 1);
		Script<GameController> ().MOre ();
		Assert.Equal ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Lines.Last ());
	}

	[Fact]
	public void AdButtonsCallTheAdService () {
		Load ("Menu");
		output.GetStringBuilder ().Clear ();
		var menu = Script<Menu> ();
		menu.Backpress ();
		menu.pauseadd ();
		menu.Showadd ();
		menu.Hideadd ();
		Assert.Equal (new [] {
			"ADManager.BackPress ()",
			"ADManager.Paused ()",
			"ADManager.ShowNativeBanner_Large2 (300, 250, 9, Large2)",
			"ADManager.HideNativeBanner (Large2)" }, Lines);
	}

	[Fact]
	public void EvenLevelShowsItsLevelTheDesertAndTheChosenCarWhereItStands () {
		// On an even level the car is left where it was made, at the origin.
		Play (4, 3);
		Assert.True (Shown ("Level4") && Shown ("Desert") && Shown ("Car3"));
		Assert.False (Shown ("ROckay") || Shown ("Level3") || Shown ("Car1"));
		Assert.Equal (Vector3.zero, GameObject.Find ("Car3").transform.position);
	}

	[Fact]
	public void OddLevelPlacesTheCarsAndLevelOneShowsTheInfoPanelUntilSkip () {
		Play (1, 5);
		Assert.True (Shown ("Level1") && Shown ("ROckay"));
		Assert.False (Shown ("Desert"));
		var car = Assert.Single (PlayerLoop.Objects, o => o.activeInHierarchy && o.CompareTag ("Player"));
		Assert.Equal ("Car5", car.name);
		// Vector3 has no equality operator here, so Assert.Equal compares its fields exactly and
		// the placement must match to the bit.
		Assert.Equal (new Vector3 (-407.4f, -12.59f, 2.41f), car.transform.position);
		Assert.Equal (84.22501f, car.transform.rotation.eulerAngles.y);
		// The info panel appears between 1.4 and 1.6 s and all but stops time until Skip restores
		// scale 1.
		PlayerLoop.Run (1.4f);
		Assert.False (Shown ("Infopanel"));
		PlayerLoop.Run (0.2f);
		Assert.True (Shown ("Infopanel"));
		Assert.Equal (0.0001f, Time.timeScale);
		Script<GameController> ().Skip ();
		Assert.False (Shown ("Infopanel"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void FinishRunsTheFinishCameraThenTheCompletedScreenAndUnlocksTheNextLevel () {
		Play (3, 1);
		PlayerLoop.Trigger (GameObject.Find ("Finish"), GameObject.FindWithTag ("Player").GetComponent<Collider> ());
		PlayerLoop.Frame ();
		Assert.True (Shown ("Completecam"));
		Assert.Equal (0.5f, Time.timeScale);
		// Completed appears about 4 real seconds later; at time scale 0.5 that is about 2 scaled
		// seconds.
		PlayerLoop.Run (3.9f);
		Assert.False (Shown ("Completed"));
		PlayerLoop.Run (0.2f);
		Assert.True (Shown ("Completed"));
		Assert.False (Shown ("Pausedbtn") || Shown ("Controlls") || Shown ("sound") || Shown ("came"));
		Assert.Equal (0.000001f, Time.timeScale);
		Script<GameController> ().Home ();
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
		var levels = Script<LevelController> ();
		// Finishing level 3 unlocks level 4 only; lock3 stays shown because the constructor
		// cleared every pref.
		Assert.False (levels.lock4.activeSelf);
		Assert.True (levels.lock3.activeSelf && levels.lock5.activeSelf);
	}

	[Fact]
	public void FallRunsTheCarsFireInSlowMotionThenTheFailedScreenForThePlayerOnly () {
		Play (3, 4);
		var fall = GameObject.Find ("Fall");
		// An untagged collider changes nothing; only the Player-tagged car starts the fall.
		PlayerLoop.Trigger (fall, new GameObject ("Rock").AddComponent<Collider> ());
		PlayerLoop.Frame ();
		Assert.Equal (1f, Time.timeScale);
		PlayerLoop.Trigger (fall, GameObject.FindWithTag ("Player").GetComponent<Collider> ());
		PlayerLoop.Frame ();
		Assert.Equal (0.2f, Time.timeScale);
		Assert.False (Shown ("Controlls"));
		// Find returns the first active match, and only Car4 is active, so these are Car4's
		// effects.
		foreach (var fire in new [] { GameObject.Find ("fire"), GameObject.Find ("fire2") })
			Assert.True (fire.GetComponent<ParticleSystem> ().isPlaying && fire.GetComponent<AudioSource> ().isPlaying);
		PlayerLoop.Run (1.9f);
		Assert.False (Shown ("Failed"));
		PlayerLoop.Run (0.2f);
		Assert.True (Shown ("Failed"));
		Assert.False (Shown ("Pausedbtn") || Shown ("Controlls") || Shown ("sound") || Shown ("came"));
		Assert.Equal (0.000001f, Time.timeScale);
	}

	[Fact]
	public void PauseResumeRutateRestartAndHome () {
		Play (5, 1);
		var game = Script<GameController> ();
		game.Pause ();
		Assert.True (Shown ("Paused"));
		Assert.False (Shown ("Pausedbtn") || Shown ("Controlls") || Shown ("sound") || Shown ("came"));
		Assert.Equal (0.000001f, Time.timeScale);
		game.Resume ();
		Assert.False (Shown ("Paused"));
		Assert.True (Shown ("Pausedbtn") && Shown ("Controlls") && Shown ("sound") && Shown ("came"));
		Assert.Equal (1f, Time.timeScale);
		game.rutate ();
		Assert.True (GameController.rotatecheck);
		// Restart builds a new Level1, still on level 5 because Menu.Counter is static, and
		// rotatecheck comes back false.
		game.Restart ();
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
		Assert.Equal ("Level1", Scene);
		Assert.NotSame (game, Script<GameController> ());
		Assert.True (Shown ("Level5"));
		Assert.False (GameController.rotatecheck);
		Script<GameController> ().Home ();
		PlayerLoop.Frame ();
		PlayerLoop.Frame ();
		Assert.Equal ("Menu", Scene);
		Assert.True (Shown ("loading"));
	}
}
