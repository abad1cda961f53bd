/*
 * Builds the Menu and Level1 scenes in code and plays them from console commands through the stub
 * player loop. Main registers both scene builders and loads the menu, then reads one command per
 * line until input ends or Application.Quit raises quitting. Each command runs time forward, sends
 * a trigger entry, writes a pref or calls a button method found by reflection; Show then runs one
 * more frame and prints the scene, time scale and active object names.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: builds the two scenes' objects in code, as engine scenes are not written, and
/// turns typed commands into what a player does.
/// </summary>
public static class Program {

	public static void Register () {
		// Menu gets build index 0 and Level1 index 1, so loading either by name or by index
		// reaches the same builder.
		PlayerLoop.Register (("Menu", MenuScene), ("Level1", LevelScene));
	}

	static GameObject Make (string name, bool active = true, GameObject parent = null, string tag = "Untagged") {
		var made = new GameObject (name) { tag = tag };
		made.SetActive (active);
		made.transform.parent = parent?.transform;
		return made;
	}

	static void Give (object script, string field, GameObject value) {
		// A misspelt or non-public field name gives null from GetField, so SetValue throws
		// NullReferenceException.
		script.GetType ().GetField (field).SetValue (script, value);
	}

	public static void MenuScene () {
		var menu = new GameObject ("Menu").AddComponent<Menu> ();
		menu.main = Make ("main", false);
		menu.Levels = Make ("Levels", false);
		menu.loading = Make ("loading", false);
		var levels = menu.gameObject.AddComponent<LevelController> ();
		// lock2 to lock10 are active themselves but stay hidden until Levels is shown, since
		// activeInHierarchy also checks the parent.
		for (var n = 2; n <= 10; n++)
			Give (levels, "lock" + n, Make ("lock" + n, true, menu.Levels));
	}

	public static void LevelScene () {
		var game = new GameObject ("GameController").AddComponent<GameController> ();
		foreach (var shown in new [] { "Pausedbtn", "Controlls", "sound", "came" })
			Give (game, shown, Make (shown));
		foreach (var hidden in new [] { "Failed", "Completed", "Paused", "Infopanel", "Completecam", "ROckay", "Desert" })
			Give (game, hidden, Make (hidden, false));
		for (var n = 1; n <= 10; n++)
			Give (game, "Level" + n, Make ("Level" + n, false));
		for (var n = 1; n <= 8; n++) {
			var car = Make ("Car" + n, false, null, "Player");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ();
			// Every car carries children tagged fire and fire2; while a car is inactive its
			// children are not found either, so GameObject.Find reaches only the chosen car's
			// effects.
			foreach (var fire in new [] { "fire", "fire2" }) {
				var effect = Make (fire, true, car, fire);
				effect.AddComponent<ParticleSystem> ();
				effect.AddComponent<AudioSource> ();
			}
			Give (game, "Car" + n, car);
		}
		Make ("Finish").AddComponent<Complete> ();
		Make ("Fall").AddComponent<Fail> ();
		Make ("SlowZone").AddComponent<slow> ();
		var truck = Make ("Truck");
		truck.AddComponent<Rigidbody> ();
		var patrol = truck.AddComponent<Waypoint> ();
		patrol.Speed = 4f;
		patrol.waypooints = new [] { Make ("Point1").transform, Make ("Point2").transform, Make ("Point3").transform };
		patrol.waypooints [1].position = new Vector3 (20f, 0f, 0f);
		patrol.waypooints [2].position = new Vector3 (20f, 0f, 20f);
		var road = Make ("Road").AddComponent<SurfaceObject> ();
		var marker = Make ("Marker", true, road.gameObject).AddComponent<MarkerScript> ();
		marker.objectScript = road;
		Make ("Surface", true, marker.gameObject).AddComponent<SurfaceScript> ();
	}

	public static void Main () {
		var quit = false;
		Application.quitting += () => quit = true;
		Register ();
		// LoadScene only sets the pending index; the next frame builds the menu at its end, and
		// the frame inside Show then runs its scripts' Start and Update.
		SceneManager.LoadScene ("Menu");
		PlayerLoop.Frame ();
		Show ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			Show ();
		}
	}

	/// <summary>
	/// wait S, enter NAME, pref KEY VALUE, or the name of a public method of a script in the scene.
	/// </summary>
	static void Command (string [] words) {
		switch (words.FirstOrDefault ()) {
		case null:
			return;
		// A wait whose number does not parse falls through to the method lookup. Run rounds
		// seconds to 0.02 s frames, so wait 1 runs 50 frames, plus the one Show adds.
		case "wait" when words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
			PlayerLoop.Run (seconds);
			return;
		case "enter" when words.Length == 2:
			var player = GameObject.FindWithTag ("Player");
			var trigger = GameObject.Find (words [1]);
			if (player == null || trigger == null)
				Console.WriteLine ("no active Player or " + words [1]);
			else
				PlayerLoop.Trigger (trigger, player.GetComponent<Collider> ());
			return;
		case "pref" when words.Length == 3:
			// Whole numbers are stored as ints and anything else as a string, so pref car 3 stores
			// the int 3.
			if (int.TryParse (words [2], out var number))
				PlayerPrefs.SetInt (words [1], number);
			else
				PlayerPrefs.SetString (words [1], words [2]);
			return;
		}
		// DeclaredOnly skips inherited methods such as StopAllCoroutines, and Type.EmptyTypes
		// admits only parameterless ones; the first active script in creation order that declares
		// the name wins, matched case-sensitively.
		var button = PlayerLoop.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ())
			.Select (script => (script, method: script.GetType ().GetMethod (words [0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
			.FirstOrDefault (found => found.method != null);
		if (button.method == null)
			Console.WriteLine ("unknown command: " + string.Join (" ", words));
		else
			button.method.Invoke (button.script, null);
	}

	/// <summary>
	/// Runs a frame, then prints the scene, the time scale and the active objects.
	/// </summary>
	static void Show () {
		PlayerLoop.Frame ();
		var active = PlayerLoop.Objects.Where (o => o.activeInHierarchy).Select (o => o.name);
		Console.WriteLine ("[" + SceneManager.GetActiveScene ().name + " x" + Time.timeScale.ToString (CultureInfo.InvariantCulture) + "] " + string.Join (" ", active));
	}
}
