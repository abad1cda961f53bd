// Stand-in for the Unity engine's built-in components and assets (Transform, Rigidbody, colliders,
// mesh parts, ParticleSystem, AudioSource, Material, Texture): no physics, rendering or sound.
using System;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		/// <summary>
		/// Turns the forward axis (z) toward the point: pitch about x, heading about y, in degrees.
		/// </summary>
		public void LookAt (Vector3 worldPosition) {
			var direction = worldPosition - position;
			if (direction.magnitude == 0f)
				return;
			var pitch = -Math.Asin (direction.y / direction.magnitude);
			var heading = Math.Atan2 (direction.x, direction.z);
			rotation = Quaternion.Euler (new Vector3 ((float) (pitch * 180 / Math.PI), (float) (heading * 180 / Math.PI), 0f));
		}
	}

	/// <summary>
	/// The player loop moves each active body by its velocity every frame.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class MeshCollider : Collider {
	}

	public class MeshFilter : Component {
	}

	public class MeshRenderer : Component {
		public Material sharedMaterial;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class Material : Object {
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Texture : Object {
	}
}
