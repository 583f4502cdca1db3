using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test, with its own PlayerPrefs file; a script that throws fails the test.
/// Objects are made inactive so their fields can be set, as the editor does, before they wake.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		Host.Reset("scene1");
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(Host.exceptions);
	}

	protected static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent == null) go.SetActive(false);
		else go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	protected static void Wake(params GameObject[] objects)
	{
		foreach (GameObject go in objects) go.SetActive(true);
	}

	protected static GameObject Body(string name, float x = 0, float y = 0, bool kinematic = false)
	{
		GameObject go = Obj(name, x, y);
		Add<Rigidbody2D>(go).isKinematic = kinematic;
		Add<BoxCollider2D>(go);
		Add<AudioSource>(go);
		return go;
	}

	protected static Camera Cam(float x = 0, float y = 0)
	{
		GameObject go = Obj("Main Camera", x, y);
		go.tag = "MainCamera";
		go.transform.position = new Vector3(x, y, -10);
		var cam = Add<Camera>(go);
		Wake(go);
		return cam;
	}

	protected static AudioClip Clip(string name) => AudioClip.Create(name, 1, 1, 44100, false);

	protected static Vector3 OnScreen(GameObject target) => Camera.main.WorldToScreenPoint(target.transform.position);

	/// <summary>Presses and releases the left button over the object, a frame each.</summary>
	protected static void Click(GameObject target) => Click(OnScreen(target));
	protected static void Click(Vector3 screen)
	{
		Host.Mouse(screen, true);
		Host.Frame();
		Host.Mouse(screen, false);
		Host.Frame();
	}

	protected static GameManager Manager(string name = "GameManager")
	{
		GameObject go = Obj(name);
		Add<GameManager>(go).data = new GameData();
		Wake(go);
		return go.GetComponent<GameManager>();
	}
}
