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

	/// <summary>Adds a script to the object asleep, sets its fields, then wakes the object.</summary>
	protected static T Script<T>(GameObject go, Action<T> set = null) where T : Component
	{
		go.SetActive(false);
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>A Stage.Thing carrying the script.</summary>
	protected static T Thing<T>(string name, float x, float y, Action<T> set = null, bool body = true, bool kinematic = true) where T : Component =>
		Script(Stage.Thing(name, x, y, body, kinematic), set);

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

/// <summary>A checkpoint stage whose hero at x 0 has passed a checkpoint, so a death brings him back.</summary>
public abstract class HeroTest : SceneTest
{
	protected readonly Stage s;
	protected readonly cp5Script cp;

	protected HeroTest()
	{
		s = new Stage();
		cp = s.Checkpoint(0, 0);
		Host.Trigger(s.hero, cp.gameObject);
	}

	/// <summary>Whether the hero died; he is made alive again for the next hazard.</summary>
	protected bool Killed()
	{
		bool dead = s.character.isDie;
		s.character.isDie = false;
		return dead;
	}
}

/// <summary>
/// The checkpoint stages' layout as the editor has it: a GameManager, the camera following the hero
/// "main char 2" on X, his feet's GroundCollider, the ground (layer 8), the pause and give-up GUI
/// and the block wall. The hero stands on the ground after the first frame.
/// </summary>
public class Stage
{
	public GameManager manager;
	public Camera camera;
	public FollowScript follow;
	public GameObject hero, feet, ground;
	public MainCharControl control;
	public CharBehaviourScript3 character;
	public menuScript menu;
	public GuiScript gui;

	public Stage(float x = 0, float y = 0, bool wake = true)
	{
		GameObject managerObj = new GameObject("GameManager");
		managerObj.SetActive(false);
		manager = managerObj.AddComponent<GameManager>();
		manager.data = new GameData();
		camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(x, y, -10);
		hero = new GameObject("main char 2") { tag = "char" };
		hero.SetActive(false);
		hero.transform.position = new Vector3(x, y, 0);
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<AudioSource>();
		control = hero.AddComponent<MainCharControl>();
		character = hero.AddComponent<CharBehaviourScript3>();
		control.anim = character.animator = hero.AddComponent<Animator>();
		control.pushChecks = new Transform[0];
		feet = new GameObject("feet");
		feet.transform.parent = hero.transform;
		feet.transform.localPosition = new Vector3(0, -0.5f, 0);
		feet.AddComponent<BoxCollider2D>().isTrigger = true;
		control.groundCollider = feet.AddComponent<GroundCollider>();
		control.groundCollider.whatIsGround = 1 << 8;
		control.groundCollider.control = control;
		ground = new GameObject("ground") { layer = 8, tag = "ground" };
		ground.transform.position = new Vector3(x, y - 1, 0);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);
		follow = camera.gameObject.AddComponent<FollowScript>();
		follow.targetFollow = hero;
		follow.followAxis = FollowScript.FollowAxis.X;
		GameObject guiObj = new GameObject("gui");
		guiObj.SetActive(false);
		menu = guiObj.AddComponent<menuScript>();
		menu.character = control;
		menu.menu = new GameObject("menu panel");
		menu.menu.SetActive(false);
		gui = guiObj.AddComponent<GuiScript>();
		gui.menu = menu;
		gui.charcontrol = control;
		character.gui = gui;
		character.follow = follow;
		character.blockWall = new GameObject("block wall");
		character.dieClip = AudioClip.Create("die", 1, 1, 44100, false);
		if (wake) Wake();
	}

	/// <summary>Wakes what the constructor left asleep (scripts whose fields a test sets first) and runs a frame.</summary>
	public void Wake()
	{
		manager.gameObject.SetActive(true);
		hero.SetActive(true);
		gui.gameObject.SetActive(true);
		Host.Frame();
		Host.Trigger(feet, ground);
		Host.Frame();
	}

	/// <summary>An object at (x, y) with a solid collider and, if given, a body.</summary>
	public static GameObject Thing(string name, float x, float y, bool body = true, bool kinematic = false)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		if (body) go.AddComponent<Rigidbody2D>().isKinematic = kinematic;
		return go;
	}

	/// <summary>A checkpoint at x that resets the given objects.</summary>
	public cp5Script Checkpoint(float x, int index, params GameObject[] resetObjs)
	{
		GameObject go = Thing("checkpoint " + index, x, hero.transform.position.y, false);
		go.tag = "checkpoint";
		go.collider2D.isTrigger = true;
		var cp = go.AddComponent<cp5Script>();
		cp.index = index;
		cp.resetObjs = resetObjs;
		return cp;
	}

	/// <summary>Presses the left button on a GUI rect (GUI y counts from the top) for one frame.</summary>
	public static void ClickGui(float x, float y)
	{
		var screen = new Vector3(x, Screen.height - y, 0);
		Host.Mouse(screen, true);
		Host.Frame();
		Host.Mouse(screen, false);
		Host.Frame();
	}
}
