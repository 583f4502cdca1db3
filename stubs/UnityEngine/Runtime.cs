// Stand-in for the Unity engine's runtime services the game calls: Time, Screen, Input, GUI,
// Application, PlayerPrefs (kept in a file), Debug, WWW (file:// only), textures and animation
// curves. Input, the screen size and the clock are set by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime { get; internal set; } = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static bool held, down, up;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		/// <summary>Only "Fire1" is set up, as the left mouse button.</summary>
		public static bool GetButton(string buttonName) => buttonName == "Fire1" && held;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void SetButton(bool pressed)
		{
			if (pressed && !held) down = true;
			if (!pressed && held) up = true;
			held = pressed;
		}
		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
		}
		internal static void Clear()
		{
			held = false;
			EndFrame();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		/// <summary>True in the frame the left button goes down inside the rect (GUI y counts from the top).</summary>
		public static bool Button(Rect position, Texture image) => Pressed(position);
		public static bool Button(Rect position, string text) => Pressed(position);
		static bool Pressed(Rect r) =>
			Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static int targetFrameRate { get; set; }

		/// <summary>Takes effect at the end of the frame: the scene's objects go, but those kept by DontDestroyOnLoad.</summary>
		public static void LoadLevel(string name) => Host.pendingLevel = name;
		public static void LoadLevel(int index) => Host.pendingLevel = index < levels.Count ? levels[index] : "level" + index;
		internal static void Open(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
		}

		/// <summary>Tells every script OnApplicationQuit, as a player that exits does.</summary>
		public static void Quit()
		{
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy) Host.Send(go, "OnApplicationQuit", new object[0], false);
		}

		public static void OpenURL(string url) => Host.openedURLs.Add(url);
	}

	/// <summary>Kept in the file that the PLAYERPREFS_PATH variable names (PlayerPrefs.json here if unset).</summary>
	public static class PlayerPrefs
	{
		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : "PlayerPrefs.json";
		static Dictionary<string, string> Load() =>
			File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) : new Dictionary<string, string>();

		public static bool HasKey(string key) => Load().ContainsKey(key);
		public static string GetString(string key) => Load().TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value)
		{
			Dictionary<string, string> all = Load();
			all[key] = value;
			File.WriteAllText(Path, JsonSerializer.Serialize(all));
		}
	}

	public static class Debug
	{
		/// <summary>Set LOG=1 to see what the scripts log.</summary>
		static readonly bool echo = Environment.GetEnvironmentVariable("LOG") == "1";
		public static void Log(object message)
		{
			if (echo) Console.WriteLine(message);
		}
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>The bytes of the file it was loaded from.</summary>
		public byte[] bytes;
	}

	/// <summary>Reads file:// URLs only; there is no network here.</summary>
	public class WWW
	{
		public readonly byte[] bytes;
		public WWW(string url)
		{
			if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring("file://".Length));
		}
		public Texture2D texture => new Texture2D { bytes = bytes };
	}

	public struct Keyframe
	{
		float m_Time, m_Value, m_InTangent, m_OutTangent;
		/// <summary>Bit 0 broken, bits 1-2 the left tangent mode, bits 3-4 the right one.</summary>
#pragma warning disable CS0414
		int m_TangentMode;
#pragma warning restore CS0414
		public Keyframe(float time, float value) : this(time, value, 0, 0) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent; m_TangentMode = 0;
		}
		public float time { get => m_Time; set => m_Time = value; }
		public float value { get => m_Value; set => m_Value = value; }
		public float inTangent { get => m_InTangent; set => m_InTangent = value; }
		public float outTangent { get => m_OutTangent; set => m_OutTangent = value; }
	}

	public class AnimationCurve
	{
		readonly List<Keyframe> list = new List<Keyframe>();
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys
		{
			get => list.ToArray();
			set { list.Clear(); list.AddRange(value); list.Sort((a, b) => a.time.CompareTo(b.time)); }
		}
		public int length => list.Count;
		public Keyframe this[int index] => list[index];

		/// <summary>Replaces the key at index and returns where it now sits in time order.</summary>
		public int MoveKey(int index, Keyframe key)
		{
			list.RemoveAt(index);
			int i = list.FindIndex(k => k.time > key.time);
			if (i < 0) i = list.Count;
			list.Insert(i, key);
			return i;
		}

		/// <summary>Gives the key one tangent on both sides, the mean of the slopes to its neighbours.</summary>
		public void SmoothTangents(int index, float weight)
		{
			Keyframe k = list[index];
			float sum = 0;
			int n = 0;
			if (index > 0) { sum += Slope(list[index - 1], k); n++; }
			if (index + 1 < list.Count) { sum += Slope(k, list[index + 1]); n++; }
			k.inTangent = k.outTangent = n == 0 ? 0 : sum / n;
			list[index] = k;
		}
		static float Slope(Keyframe a, Keyframe b) => (b.value - a.value) / (b.time - a.time);

		/// <summary>Hermite between keys by their tangents; an infinite tangent holds the value (stepped).</summary>
		public float Evaluate(float time)
		{
			if (list.Count == 0) return 0;
			if (time <= list[0].time) return list[0].value;
			if (time >= list[list.Count - 1].time) return list[list.Count - 1].value;
			int i = list.FindIndex(k => k.time > time) - 1;
			Keyframe a = list[i], b = list[i + 1];
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt
				+ (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
		}
	}
}
