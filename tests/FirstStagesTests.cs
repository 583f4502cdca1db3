/*
 * Covers the early stages' hero scripts, the landmarks and exits that load the next stage, the
 * skull's shot, the cut-screen controllers, the lifts and the sound effects. Input comes in
 * through Host.Touches and Host.Mouse, and Press converts a world point to the screen point the
 * scripts read. Level changes are checked by reading Application.loadedLevelName after a frame.
 * For the cut screens the GameManager data and the PlayerPrefs 'data' string are checked as well.
 * The cut-screen test finds each controller's sound methods by reflection and calls them by name
 * with SendMessage.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The first stages' heroes, the cut scenes and the stage changes.</summary>
public class FirstStagesTests : SceneTest
{
	/// <summary>
	/// Builds a camera at the origin and a hero with an Animator and the given script. It then runs
	/// one frame so the script has started before the test drives it.
	/// </summary>
	static T FirstHero<T>(float x = 0, float y = 0) where T : MonoBehaviour
	{
		Cam(0, 0);
		GameObject hero = Stage.Thing("main char 2", x, y);
		hero.AddComponent<Animator>();
		var script = hero.AddComponent<T>();
		Host.Frame();
		return script;
	}

	/// <summary>
	/// Presses the mouse button at the screen point of a world position; a test releases it later
	/// with Host.Mouse(..., false).
	/// </summary>
	static void Press(Vector3 world) => Host.Mouse(Camera.main.WorldToScreenPoint(world), true);

	[Fact]
	public void AHeldTouchOrClickDrawsTheObjectTowardIt()
	{
		var walker = FirstHero<CharBehaviourScript>();
		Host.Touches(new Touch(Camera.main.WorldToScreenPoint(new Vector3(3, 4, 0)), TouchPhase.Stationary));
		Host.Frame();
		// One frame moves the hero 0.1 units straight toward the touch: the direction (3, 4) / 5,
		// times 0.1, gives (0.06, 0.08).
		Assert.Equal(new Vector3(0.06f, 0.08f, 0), walker.transform.position);
		Host.Touches();
		Press(new Vector3(-5, 0.08f, 0));
		Host.Frame();
		// From (0.06, 0.08) the click lies straight to the left, so x drops by 0.1 to -0.04 and y
		// is unchanged.
		Assert.Equal(-0.04f, walker.transform.position.x, 4);
		Assert.Equal(0.08f, walker.transform.position.y, 4);
	}

	[Fact]
	public void TheStage2HeroWalksTurnsJumpsOnceAndLeavesAtEightyFive()
	{
		var hero = FirstHero<CharBehaviourScript1>();
		Press(new Vector3(5, 3, 0));
		Host.Frame();
		// The press to the right moves the hero 0.1 along x only and gives him an upward velocity
		// of 2.
		Assert.Equal(0.1f, hero.transform.position.x, 4);
		Assert.Equal(0f, hero.transform.position.y);
		Assert.Equal(new Vector2(0, 2), hero.rigidbody2D.velocity);
		Host.Run(0.5f);
		Assert.Single(hero.audio.played);
		// The camera trails the hero by 0.1 in x.
		Assert.Equal(hero.transform.position.x - 0.1f, Camera.main.transform.position.x, 3);
		Press(new Vector3(-5, 3, 0));
		Host.Frame();
		// Pressing left turns the hero to 180 degrees about y without another sound.
		Assert.Equal(180, hero.transform.eulerAngles.y, 2);
		Assert.Single(hero.audio.played);
		GameObject ground = Stage.Thing("ground", 0, -1);
		ground.tag = "ground";
		// Staying on a ground-tagged object plays the second sound.
		Host.Collide(hero.gameObject, ground, "Stay");
		Host.Frame();
		Assert.Equal(2, hero.audio.played.Count);
		Host.Mouse(Vector3.zero, false);
		hero.transform.position = new Vector3(79, 0, 0);
		Host.Frame();
		hero.transform.position = new Vector3(84, 0, 0);
		Host.Frame();
		// With the hero at 84 the camera stays at 79. The next stage does not load until he is
		// past 85, at 86.
		Assert.Equal(79f, Camera.main.transform.position.x);
		Assert.Equal("scene1", Application.loadedLevelName);
		hero.transform.position = new Vector3(86, 0, 0);
		Host.Frame();
		Assert.Equal("scene3", Application.loadedLevelName);
	}

	[Fact]
	public void TheStage2HeroDiesByTrapOrFallAndTheStageReloads()
	{
		var hero = FirstHero<CharBehaviourScript1>();
		GameObject trap = Stage.Thing("trap", 0, 0, false);
		trap.tag = "trap1";
		// A trap1 trigger kills the hero, and a second hit plays no second sound.
		Host.Trigger(hero.gameObject, trap);
		Assert.True(hero.isDie);
		Host.Trigger(hero.gameObject, trap);
		Assert.Single(hero.audio.played);
		Host.Run(3.1f);
		// About three seconds on, the stage, scene2, reloads.
		Assert.Equal("scene2", Application.loadedLevelName);

		// Starting at y -4 counts as a fall: the hero is dead after the first frame and has played
		// one sound.
		hero = FirstHero<CharBehaviourScript1>(0, -4);
		Assert.True(hero.isDie);
		Host.Run(0.1f);
		Assert.Single(hero.audio.played);
	}

	[Fact]
	public void TheStage3HeroKeepsTheMountainInViewDiesByItsHazardsAndJumpsAgainOffItsSurfaces()
	{
		Cam();
		GameObject mountain = Stage.Thing("nui_dai", 2, 1, false);
		Stage.Thing("moon", 0, 0, false);
		GameObject heroObj = Stage.Thing("main char 2", 0, 0);
		// Adding the script while the object is inactive defers its Awake until SetActive(true).
		heroObj.SetActive(false);
		heroObj.AddComponent<Animator>();
		var hero = heroObj.AddComponent<CharBehaviourScript2>();
		heroObj.SetActive(true);
		Host.Frame();
		hero.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		// The mountain keeps its x offset of 2 from the hero and is expected at depth 9.
		Assert.Equal(new Vector3(12, 1, 9), mountain.transform.position);

		foreach (string surface in new[] { "buc", "buc 2", "buc 3", "frog", "rock" })
		{
			// Each tagged surface clears isJumb, so the hero can jump again.
			hero.isJumb = true;
			GameObject s = Stage.Thing(surface, 0, 0, false);
			s.tag = surface;
			Host.Trigger(heroObj, s);
			Assert.False(hero.isJumb);
		}
		foreach (var (tag, trigger) in new[] { ("bow", false), ("bullet", false), ("tree trap", true), ("gai", true), ("fire", true) })
		{
			// isDie and the static bowScript.isStop are cleared before each hazard, so each case
			// stands on its own.
			hero.isDie = false;
			bowScript.isStop = false;
			GameObject killer = Stage.Thing(tag, 0, 0, false);
			killer.tag = tag;
			// bow and bullet kill on collision; the others kill on trigger.
			if (trigger) Host.Trigger(heroObj, killer); else Host.Collide(heroObj, killer);
			Assert.True(hero.isDie, tag);
		}
		// The death reloads the current stage, scene3.
		Host.Run(3.1f);
		Assert.Equal("scene3", Application.loadedLevelName);
	}

	[Fact]
	public void StageLandmarksGiveTheirPlaceAndLoadTheNextStage()
	{
		Camera cam = Cam();
		Stage.Thing("door", 3, 0, false).AddComponent<DoorBehaviourScript>();
		Stage.Thing("rock", 4, 0, false).AddComponent<rockScript>();
		GameObject hero = Stage.Thing("main char 2", 0, 0);
		Stage.Thing("edge", 0, 0, false).AddComponent<stage1Script>();
		Host.Frame();
		// The door and the rock report their x through static getters.
		Assert.Equal((3f, 4f), (DoorBehaviourScript.GetPosX(), rockScript.getPosX()));
		// The edge loads scene2 once the hero moves from 5 × aspect - 1.1 to 5 × aspect - 0.9, the
		// two positions tested.
		hero.transform.position = new Vector3(5 * cam.aspect - 1.1f, 0, 0);
		Host.Frame();
		Assert.Equal("scene1", Application.loadedLevelName);
		hero.transform.position += Vector3.right * 0.2f;
		Host.Frame();
		Assert.Equal("scene2", Application.loadedLevelName);

		Stage.Thing("load", 20, 0, false).AddComponent<loadScript>();
		// loadScript compares the static CharBehaviourScript2.posX with its own x of 20: 19 does
		// nothing, while 21 loads scene4.
		CharBehaviourScript2.posX = 19;
		Host.Frame();
		Assert.Equal("scene2", Application.loadedLevelName);
		CharBehaviourScript2.posX = 21;
		Host.Frame();
		Assert.Equal("scene4", Application.loadedLevelName);
	}

	[Fact]
	public void TheSkullFiresOnceWhenTheHeroNearsAndTheFireFliesUntilItHitsHim()
	{
		GameObject fire = Host.Prefab("fire");
		fire.AddComponent<Rigidbody2D>();
		fire.AddComponent<fireScript>();
		GameObject skull = Stage.Thing("skull", 10, 2);
		skull.AddComponent<skullyScript>().fire = fire;
		// With the hero's static x at 5, the skull at 10 does not fire.
		CharBehaviourScript2.posX = 5;
		Host.Frame();
		Assert.Null(GameObject.Find("fire(Clone)"));
		// At 6.5 it fires one clone within 0.1 seconds. The shot moves left at 7, is turned 90
		// degrees, starts just left of the skull and half a unit below its y of 2, and plays one
		// sound.
		CharBehaviourScript2.posX = 6.5f;
		Host.Run(0.1f);
		GameObject shot = GameObject.Find("fire(Clone)");
		Assert.Equal(new Vector2(-7, 0), shot.rigidbody2D.velocity);
		Assert.Equal(90, shot.transform.eulerAngles.z, 3);
		Assert.InRange(shot.transform.position.x, 7.2f, 8f);
		Assert.Equal(1.5f, shot.transform.position.y);
		Assert.Single(skull.audio.played);
		GameObject hero = Stage.Thing("hero", 0, 0);
		hero.tag = "char";
		// Hitting a char-tagged object stops the shot.
		Host.Collide(shot, hero);
		Assert.Equal(Vector2.zero, shot.rigidbody2D.velocity);

		GameObject buc = Stage.Thing("buc", 10, 1, false);
		buc.tag = "buc 3";
		// A buc 3 trigger sends the skull upward at 5.
		Host.Trigger(skull, buc);
		Assert.Equal(new Vector2(0, 5), skull.rigidbody2D.velocity);
	}

	[Fact]
	public void CutScenesHideTheGuiPlayTheirLinesAndRecordAndLoadTheNextStage()
	{
		// Pairs each controller type with the scene its end is expected to load.
		var next = new (Type, string)[] { (typeof(CastScreen0Control), "scene2"), (typeof(CastScreenStage1), "scene3"),
			(typeof(CastScreenStage2), "scene4"), (typeof(CastScreenStage3Control), "stage4-s1"), (typeof(stage41Control), "stage4-s2-2"),
			(typeof(stage42Control), "stage4c3"), (typeof(Stage43Control), "stage4-4"), (typeof(Stage44Control), "stage4-5"), (typeof(Stage45Control), "scene1") };
		foreach (var (type, scene) in next)
		{
			// Each pass starts a fresh scene and deletes the prefs file, so no save from an
			// earlier pass is read.
			Host.Reset("scene1");
			System.IO.File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
			GameManager manager = Manager();
			GameObject screen = Obj("cast screen");
			var source = Add<AudioSource>(screen);
			var script = screen.AddComponent(type);
			GameObject menu = Obj("menu"), gui = Obj("gui");
			Wake(menu, gui);
			// menu and gui are set only on types that declare those public fields.
			type.GetField("menu")?.SetValue(script, menu);
			type.GetField("gui")?.SetValue(script, gui);
			Wake(screen);
			// Only CastScreen0Control leaves the menu and gui active; the other screens hide them.
			Assert.Equal(type == typeof(CastScreen0Control), menu.activeSelf && gui.activeSelf);
			// Each declared non-public instance method whose name starts with play or startAudio
			// is invoked by name, and each is expected to play one sound.
			var lines = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(m => m.Name.StartsWith("play") || m.Name.StartsWith("startAudio")).ToArray();
			foreach (MethodInfo line in lines) screen.SendMessage(line.Name);
			Assert.Equal(lines.Length, source.played.Count);
			Assert.NotEmpty(lines);
			screen.SendMessage("endCastScreen");
			Host.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(scene, manager.data.currentScene);
			bool saves = type == typeof(Stage43Control) || type == typeof(Stage44Control);
			// Only Stage43Control and Stage44Control write their next scene into the saved string.
			// The check is skipped when the next scene is scene1.
			if (scene != "scene1") Assert.Equal(saves, PlayerPrefs.GetString("data").Contains(scene));
		}
	}

	[Fact]
	public void StageExitsShowTheirCastScreenOrLoadTheNextStageOnce()
	{
		Manager();
		GameObject hero = Stage.Thing("main char 2", 0, 0);
		GameObject cast = Obj("cast"), smash = Stage.Thing("smash", 0, 0, false);
		GameObject go3 = Stage.Thing("go3", 0, 0, false), staged = Stage.Thing("new stage", 0, 0, false), exit = Stage.Thing("exit", 0, 0, false);
		cast.AddComponent<CastScreenStage1>().menu = cast.GetComponent<CastScreenStage1>().gui = new GameObject("gui");
		go3.AddComponent<goScene3>().castScreen = cast.GetComponent<CastScreenStage1>();
		go3.GetComponent<goScene3>().woodSmashAudio = smash;
		var load = exit.AddComponent<loadNewStage>();
		load.castScreen = cast;
		load.newScene = "scene4";
		// goScene3 shows its cast screen and mutes the smash audio.
		Host.Trigger(hero, go3);
		Assert.Equal((true, 0f), (cast.activeSelf, smash.audio.volume));
		cast.SetActive(false);
		// loadNewStage shows the cast screen it is given.
		Host.Trigger(hero, exit);
		Assert.True(cast.activeSelf);

		cast.SetActive(false);
		var screen2 = cast.AddComponent<CastScreenStage2>();
		screen2.menu = screen2.gui = new GameObject("gui 2");
		staged.AddComponent<newStage>().castScreen = screen2;
		// newStage shows its cast screen as well.
		Host.Trigger(hero, staged);
		Assert.True(cast.activeSelf);

		GameObject exit2 = Stage.Thing("exit 2", 0, 0, false);
		exit2.AddComponent<loadNewStage>().newScene = "stage4c3";
		// With no cast screen, loadNewStage loads its scene after a frame and records it as the
		// current scene.
		Host.Trigger(hero, exit2);
		Host.Frame();
		Assert.Equal(("stage4c3", "stage4c3"), (Application.loadedLevelName, GameManager.instance.data.currentScene));
		hero = Stage.Thing("main char 2", 0, 0);
		GameObject finish = Stage.Thing("finish", 0, 0, false);
		finish.AddComponent<FinishScene5>();
		// FinishScene5 loads stage4-5.
		Host.Trigger(hero, finish);
		Host.Frame();
		Assert.Equal("stage4-5", Application.loadedLevelName);
	}

	[Fact]
	public void LiftsHoldTheHeroUntilTheirAnimationFreesHim()
	{
		var s = new Stage();
		GameObject lift = Stage.Thing("lift", 0, 0), lift2 = Stage.Thing("lift 2", 0, -3), hidden = new GameObject("obj");
		var hold = lift.AddComponent<CauThangControl>();
		hold.followScript = s.follow;
		hold.charControl = s.control;
		lift2.AddComponent<Animator>();
		var carry = lift2.AddComponent<CauThang2Control>();
		carry.followScript = s.follow;
		carry.charControl = s.control;
		carry.obj = hidden;
		Host.Frame();
		// After start-up, CauThangControl holds the hero: control is off and following is on both
		// axes.
		Assert.Equal((false, FollowScript.FollowAxis.XY), (s.control.isActive, s.follow.followAxis));
		lift.SendMessage("startAudioThangMay");
		Assert.True(lift.audio.isPlaying);
		// freeChar hands control back and returns following to X.
		lift.SendMessage("freeChar");
		Assert.Equal((true, FollowScript.FollowAxis.X), (s.control.isActive, s.follow.followAxis));

		// Entering the second lift freezes control, hides obj, sets 'down' and parents the hero to
		// the lift.
		Host.Trigger(s.hero, lift2);
		Assert.Equal((false, false, true), (s.control.isActive, hidden.activeSelf, lift2.GetComponent<Animator>().GetBool("down")));
		Assert.Same(lift2.transform, s.hero.transform.parent);
		// freeChar unparents the hero, and the next entry hands control back.
		lift2.SendMessage("freeChar");
		Assert.Null(s.hero.transform.parent);
		Host.Trigger(s.hero, lift2);
		Assert.True(s.control.isActive);
	}

	[Fact]
	public void EffectsPlayTheirSoundsAndShowWhatTheyShow()
	{
		GameObject sky = Obj("sky"), ghost = Obj("ghost");
		Add<AudioSource>(sky);
		var anim = Add<Animator>(sky);
		var thunder = Add<ThunderLight>(sky, t => { t.clips = new[] { Clip("a"), Clip("b") }; t.ghost = ghost; });
		Add<CuaSapScript>(sky);
		Add<playSoundScript>(sky);
		Add<tatdenScript>(sky);
		Wake(sky);
		Host.Frame();
		// Seven messages are sent, and four sounds are expected from them.
		foreach (string m in new[] { "goThunder", "goThunder2", "playThunderSound", "fadeGhost", "playAudio", "playFall", "playBreak" })
			sky.SendMessage(m);
		Assert.True(anim.GetBool("goThunder") && anim.GetBool("goThunder2") && ghost.activeSelf);
		// The first sound is one of the thunder clips.
		Assert.Contains(sky.audio.played[0], thunder.clips);
		Assert.Equal(4, sky.audio.played.Count);
		// setOff deactivates the whole sky object.
		sky.GetComponent<tatdenScript>().setOff();
		Assert.False(sky.activeSelf);
	}
}
