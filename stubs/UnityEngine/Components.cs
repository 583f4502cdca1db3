// Stand-in for the Unity engine's built-in components that the game uses: Camera (orthographic),
// Animator, AudioSource, ParticleSystem, renderers, Light and joints. Nothing is drawn or heard:
// each keeps what it was told so that scripts and the host can read it back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;

		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation * new Vector3(
			(p.x / Screen.width * 2 - 1) * orthographicSize * aspect, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (v.y / orthographicSize + 1) / 2 * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
	}

	/// <summary>Keeps its parameters; a trigger reads back as a set bool until ResetTrigger.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1;
		internal override void AfterClone() => parameters = new Dictionary<string, object>(parameters);

		public void SetTrigger(string name) => parameters[name] = true;
		public void ResetTrigger(string name) => parameters[name] = false;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name };
	}

	/// <summary>Plays nothing; played lists every clip it was asked to play while enabled, in order.</summary>
	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		internal override void AfterClone() => played = new List<AudioClip>();

		public void Play()
		{
			if (!isActiveAndEnabled) return;
			played.Add(clip);
			isPlaying = true;
		}
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) { if (isActiveAndEnabled) played.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (isActiveAndEnabled) played.Add(clip); }
		/// <summary>As in Unity, a new object "One shot audio" at the position plays the clip.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
			new GameObject("One shot audio") { transform = { position = position } }.AddComponent<AudioSource>().PlayOneShot(clip);
	}

	/// <summary>Alive for duration seconds after Play.</summary>
	public class ParticleSystem : Component
	{
		float startedAt = float.NegativeInfinity;
		public float duration { get; set; } = 1;
		public void Play() => startedAt = Time.time;
		public bool IsAlive() => Time.time < startedAt + duration;
	}

	public class Renderer : Component
	{
		bool visible = true;
		public bool enabled { get; set; } = true;

		/// <summary>Set by the host; a change tells the object's scripts OnBecameVisible or OnBecameInvisible.</summary>
		public bool isVisible
		{
			get => visible;
			set
			{
				if (value == visible) return;
				visible = value;
				Host.Send(gameObject, value ? "OnBecameVisible" : "OnBecameInvisible", new object[0], false);
			}
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)) };
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Light : Behaviour { }

	public class Joint2D : Behaviour { }
	public class DistanceJoint2D : Joint2D { }
	public class HingeJoint2D : Joint2D { }
}
