// Stand-in for UnityEngine's engine components: Renderer, Material, Texture, Sprite, colliders, Collision, Rigidbody,
// Animator, AudioSource, AudioClip, Camera, Canvas, CanvasGroup. Values are kept; nothing is drawn, heard or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; set; } = new Material();
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class Sprite : Object { public Sprite(string name) { this.name = name; } }

	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	/// <summary>A contact; the host makes it, no engine computes one here.</summary>
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	/// <summary>Keeps its values; forces change the velocities (mass 1) and nothing moves it: no physics runs here.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true, isKinematic;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Change(torque, mode);
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque(new Vector3(x, y, z), mode);

		Vector3 Change(Vector3 f, ForceMode mode) => mode switch
		{
			ForceMode.Force => f * (Engine.FrameTime / mass),
			ForceMode.Acceleration => f * Engine.FrameTime,
			ForceMode.Impulse => f / mass,
			_ => f,
		};
	}

	/// <summary>Keeps its parameters; no animation is played.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	/// <summary>The sound device is not here: playing logs the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) { Engine.Log("PlayOneShot was called with a null AudioClip."); return; }
			Engine.Log($"Sound: {clip.name}");
		}

		public void Play() => PlayOneShot(clip);
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy) return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>A portrait phone screen of 1080 x 1920 pixels with a 60 degree vertical view, the camera unturned.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = p.z * Mathf.Sqrt(1f / 3f);
			return transform.position + new Vector3((p.x - 540f) / 960f * half, (p.y - 960f) / 960f * half, p.z);
		}
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Component { public float alpha = 1; }
}
