// Stand-in for the Unity engine, which can't be had here: physics, sound, effects and UI components under Unity's names.
// There is no sound device and no renderer here: an AudioSource plays silence, and particles, lights and canvases only hold their values.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// A push away from the position over one frame, on a body of mass 1, falling off to nothing at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				velocity += away.normalized * explosionForce * (1f - away.magnitude / explosionRadius) * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	public class Collision
	{
		internal Collision(Collider other)
		{
			gameObject = other.gameObject;
			transform = other.transform;
		}

		public GameObject gameObject { get; }
		public Transform transform { get; }
	}

	// A clip of silence, as AudioClip.Create makes one before samples are set.
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// Play starts the clip from its beginning; each frame moves its time on by 1/60 s, whatever the time scale, until the clip is through.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		bool playing;

		public bool isPlaying { get { return playing && clip != null && time < clip.length; } }

		/// <summary>
		/// This does nothing here, whereas Unity plays the clip once on the source.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Play()
		{
			playing = true;
			time = 0f;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Canvas : Behaviour
	{
	}

	public struct Rect
	{
		public float width, height;
	}

	public class RectTransform : Component
	{
		public enum Axis { Horizontal, Vertical }

		public Rect rect;

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) rect.width = size;
			else rect.height = size;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
	}
}
