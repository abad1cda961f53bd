// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, RequireComponent): only what the game's scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original) {
			var copy = (Object) original.MemberwiseClone ();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}

	/// <summary>
	/// Belongs to the scene that is loaded when it is made; inactive objects, and the children of
	/// inactive parents, are neither found nor updated.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.Objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T> () {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T [] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (required.type.IsInstanceOfType))
					AddComponent (required.type);
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return PlayerLoop.Objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return PlayerLoop.Objects.FirstOrDefault (o => o.activeInHierarchy && o.CompareTag (tag));
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine to its first yield at once; the player loop resumes it from there.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume (this, routine);
		}

		public void StartCoroutine (string methodName) {
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator) method.Invoke (this, null));
		}

		public void StopAllCoroutines () {
			PlayerLoop.Stop (this);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}
}
