// Starts the game as a player would: lays out the title scene and scene1 the way the editor would
// have, runs the frames, and does what the engine and the physics engine do (a click, a held touch,
// the contacts). The game's scripts do the rest. Run it twice: the second run resumes at the
// checkpoint the first one saved.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Root objects start inactive, so the components and fields set below are in place before the
	/// later SetActive(true) calls switch them on. A child object is not deactivated here and
	/// follows its parent's state.
	/// </summary>
	static GameObject Obj(string name, float x, float y, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent == null) go.SetActive(false);
		else go.transform.parent = parent;
		// A child sits 10 further along z than its parent. Under the camera at z -10, the jump,
		// left and right buttons therefore land at z 0.
		go.transform.position = new Vector3(x, y, parent == null ? 0 : parent.position.z + 10);
		return go;
	}

	static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera", 0, 0);
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	/// <summary>
	/// Prints the engine's time, padded to five characters with two decimals: at 0.5 s the prefix
	/// reads "[ 0.50 s]".
	/// </summary>
	static void Say(string line) => Console.WriteLine($"[{Time.time,5:F2} s] {line}");

	static int Main()
	{
		// A path the caller set in the environment is kept; otherwise the file is PlayerPrefs.json
		// in the working directory. Either way it is set before any script runs.
		if (Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") == null)
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.GetFullPath("PlayerPrefs.json"));
		// Clears every object, the time, the input and the object pools, then opens the level
		// named title.
		Host.Reset("title");

		// The title scene.
		MainCamera().gameObject.SetActive(true);
		GameObject common = Obj("common", 0, 0);
		var commonScripts = common.AddComponent<CommonScripts>();
		commonScripts.anim = common.AddComponent<Animator>();
		GameObject play = Obj("play", 0, -1);
		play.AddComponent<BoxCollider2D>().size = new Vector2(3, 1);
		var button = play.AddComponent<ButtonControler>();
		button.name = "play";
		button.anim = play.AddComponent<Animator>();
		button.commonScripts = commonScripts;
		common.SetActive(true);
		play.SetActive(true);
		// With end = 0.5 - 0.01, this runs 25 frames of 0.02 s. The first of them calls each
		// script's Start.
		Host.Run(0.5f);
		// Uses the orthographic camera at (0, 0, -10) with size 5. The button at y -1 maps to
		// (-1/5 + 1) / 2 = 0.4 of the screen height, and to half the width.
		Vector3 click = Camera.main.WorldToScreenPoint(play.transform.position);
		Host.Mouse(click, true);
		Host.Frame();
		Host.Mouse(click, false);
		// The button is held for exactly one frame before it is let go. Frames then run until a
		// level load takes effect: Host.Frame switches level only at a frame's end, after
		// destroying every root object not marked persistent.
		Say("title screen: clicked Play");
		while (Application.loadedLevelName != "scene1") Host.Frame();
		Say("scene loaded: scene1");

		// scene1.
		GameObject manager = Obj("GameManager", 0, 0);
		manager.AddComponent<GameManager>().data = new GameData();
		Camera camera = MainCamera();
		GameObject hero = Obj("main char 2", -5, -2);
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<AudioSource>();
		var control = hero.AddComponent<MainCharControl>();
		var character = hero.AddComponent<CharBehaviourScript3>();
		control.anim = character.animator = hero.AddComponent<Animator>();
		control.pushChecks = new Transform[0];
		GameObject feet = Obj("groundCheck", -5, -2.5f, hero.transform);
		feet.AddComponent<BoxCollider2D>().isTrigger = true;
		var groundCollider = feet.AddComponent<GroundCollider>();
		// The mask is 256, which selects layer 8, the ground's layer.
		groundCollider.whatIsGround = 1 << 8;
		groundCollider.control = control;
		control.groundCollider = groundCollider;
		GameObject ground = Obj("ground", 0, -3);
		ground.layer = 8;
		ground.tag = "ground";
		ground.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);

		var follow = camera.gameObject.AddComponent<FollowScript>();
		follow.targetFollow = hero;
		follow.followAxis = FollowScript.FollowAxis.X;
		GameObject jumpButton = Obj("jump", 0, 0, camera.transform);
		jumpButton.AddComponent<CircleCollider2D>();
		var jump = jumpButton.AddComponent<ControlJumpScript>();
		jump.character = control;
		var buttons = new controlButton[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject b = Obj(i == 0 ? "left" : "right", 0, 0, camera.transform);
			b.AddComponent<BoxCollider2D>();
			buttons[i] = b.AddComponent<controlButton>();
			buttons[i].isRight = i == 1;
			buttons[i].character = control;
			buttons[i].jump = jump;
		}
		// Each direction button holds a reference to the other one.
		buttons[0].other = buttons[1];
		buttons[1].other = buttons[0];

		GameObject gui = Obj("gui", 0, 0);
		var menu = gui.AddComponent<menuScript>();
		menu.character = control;
		menu.menu = Obj("menu panel", 0, 0);
		var guiScript = gui.AddComponent<GuiScript>();
		guiScript.menu = menu;
		guiScript.charcontrol = control;

		GameObject trap3 = Obj("trap 3", 0, -2);
		GameObject trap = Obj("trap 5", 6, -2);
		trap.AddComponent<Rigidbody2D>();
		trap.AddComponent<BoxCollider2D>();
		trap.AddComponent<AudioSource>();
		trap.AddComponent<trap5>();
		GameObject checkpoint = Obj("checkpoint 0", -2, -2);
		checkpoint.tag = "checkpoint";
		checkpoint.AddComponent<BoxCollider2D>().isTrigger = true;
		var cp = checkpoint.AddComponent<cp5Script>();
		// The trap is the object this checkpoint puts back; at the respawn, the loop compares its
		// x with trapStart.
		cp.resetObjs = new[] { trap };
		var cps = Obj("checkpoints", 0, 0).AddComponent<CPManagerScript>();
		cps.cps = new[] { cp };

		character.gui = guiScript;
		character.follow = follow;
		character.cps = cps;
		character.blockWall = Obj("block wall", -12, -2);
		// Activates every root at once, after all the wiring. The menu panel is not in the list
		// and stays inactive.
		foreach (GameObject go in new[] { manager, camera.gameObject, hero, ground, gui, trap3, trap, checkpoint, cps.gameObject, character.blockWall })
			go.SetActive(true);

		// A checkpoint index of -1 means no save was found.
		bool resumed = GameManager.instance.data.checkPoint != -1;
		Say(resumed ? $"save found in {Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")}: resuming at checkpoint {GameManager.instance.data.checkPoint}"
			: "no checkpoint saved: starting at the stage's start");
		// Two frames let each script's Start and first updates run before x is printed and the
		// trap's start is recorded.
		Host.Frame();
		Host.Frame();
		Say($"hero x = {hero.transform.position.x:F2}");
		float trapStart = trap.transform.position.x;

		// The player holds the right button; the host sends the contacts the physics engine would.
		Host.Touches(new Touch(Camera.main.WorldToScreenPoint(buttons[1].transform.position), TouchPhase.Stationary));
		// No Exit message is ever sent, so the ground check stays in contact with the ground for
		// the whole run.
		Host.Trigger(feet, ground);
		// A contact fires once per overlap, meaning a distance under 1. For example, the hero at x
		// 5.2 overlaps the trap at 6 (0.8), and a later overlap fires again only after the hero
		// has moved away.
		var touching = new HashSet<GameObject>();
		bool saved = false, dead = false;
		float deathTime = 0, lastSay = Time.time;
		// Game time is capped at 20 s, which is 1000 frames of 0.02 s.
		while (Time.time < 20)
		{
			Host.Frame();
			foreach (GameObject other in new[] { checkpoint, trap })
			{
				bool overlap = Math.Abs(hero.transform.position.x - other.transform.position.x) < 1;
				if (overlap && touching.Add(other))
				{
					// The trap is solid, so it gets collision messages; the checkpoint's collider
					// is a trigger.
					if (other == trap) Host.Collide(hero, trap); else Host.Trigger(hero, checkpoint);
				}
				else if (!overlap) touching.Remove(other);
			}
			// Only a fresh run reports the save, and only once the stored index and the
			// character's checkpoint both match.
			if (!saved && !resumed && GameManager.instance.data.checkPoint == 0 && character.checkpoint == checkpoint)
			{
				saved = true;
				Say($"checkpoint saved: index 0, hero x = {GameManager.instance.data.charPos.x:F2}");
			}
			if (!dead && character.isDie)
			{
				dead = true;
				deathTime = Time.time;
				Say($"death: the trap hit the hero at x = {hero.transform.position.x:F2}");
			}
			if (dead && !character.isDie)
			{
				Say($"respawn at the checkpoint {Time.time - deathTime:F1} s later: hero x = {hero.transform.position.x:F2}");
				Say($"trap back at its start: x = {trap.transform.position.x:F2} (it started at {trapStart:F2})");
				break;
			}
			// The position is printed at most once per game second, and not while the hero is
			// dead.
			if (Time.time - lastSay >= 1 && !dead)
			{
				lastSay = Time.time;
				Say($"hero x = {hero.transform.position.x:F2}");
			}
		}
		Application.Quit();
		Say($"quit: the save is in {Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")}");
		// Exits with 0 only if the hero died, came back, and no script threw. A run that reaches
		// 20 s without a death returns 1.
		return dead && !character.isDie && Host.exceptions.Count == 0 ? 0 : 1;
	}
}
