// Stand-in for the Unity player's main loop, the one part here that is no Unity API: it holds the
// build's scenes and the loaded scene's objects, runs frames, and sends trigger entries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class PlayerLoop {
		public const float FrameSeconds = 0.02f;
		public static List<GameObject> Objects { get; private set; } = new List<GameObject> ();
		internal static List<(string name, Action build)> Scenes = new List<(string name, Action build)> ();
		internal static Scene ActiveScene;
		internal static int? Pending;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour owner, IEnumerator routine, double due)> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>
		/// The build's scenes in build order, each made by its builder; drops whatever is loaded.
		/// </summary>
		public static void Register (params (string name, Action build) [] scenes) {
			Scenes = scenes.ToList ();
			Drop ();
		}

		/// <summary>
		/// Time moves by the frame's seconds times timeScale; then Start once before a script's
		/// first Update, Update, due coroutines, moving bodies, and a pending scene load.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.now += Time.deltaTime;
			var scripts = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (var script in scripts.Where (started.Add).ToList ())
				Send (script, "Start");
			foreach (var script in scripts)
				Send (script, "Update");
			foreach (var due in routines.Where (r => r.due <= Time.now).ToList ()) {
				routines.Remove (due);
				Resume (due.owner, due.routine);
			}
			foreach (var body in Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Rigidbody> ()).Where (b => b != null))
				body.transform.position += body.velocity * Time.deltaTime;
			if (Pending != null) {
				Drop ();
				ActiveScene = new Scene { name = Scenes [Pending.Value].name, buildIndex = Pending.Value };
				Pending = null;
				Scenes [ActiveScene.buildIndex].build ();
			}
		}

		public static void Run (float seconds) {
			for (var frames = Math.Round (seconds / FrameSeconds); frames > 0; frames--)
				Frame ();
		}

		public static void Trigger (GameObject trigger, Collider other) {
			foreach (var script in trigger.GetComponents<MonoBehaviour> ())
				Send (script, "OnTriggerEnter", other);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((owner, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		internal static void Stop (MonoBehaviour owner) {
			routines.RemoveAll (r => r.owner == owner);
		}

		static void Drop () {
			Objects = new List<GameObject> ();
			routines.Clear ();
			started.Clear ();
		}

		static void Send (MonoBehaviour script, string message, params object [] args) {
			script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, args);
		}
	}
}
