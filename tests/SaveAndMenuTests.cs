/*
 * Tests the save round trip through PlayerPrefs, the scene chosen at launch, stage unlocking, the
 * duplicate-manager rule, saving on quit, the Singleton, and the stage menu's buttons and drag.
 * Each test starts in SceneTest's fresh world with a private PlayerPrefs file. Relaunch rebuilds
 * the world over that same file, so whatever a test saved is what the next GameManager reads. Menu
 * tests make a camera first, because OnScreen and Click convert world positions through
 * Camera.main, and they add a MouseTouchHandle that turns mouse presses and releases into taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The save (GameManager, GameData, MyVector3, Singleton) and the stage menu.</summary>
public class SaveAndMenuTests : SceneTest
{
	/// <summary>A player's restart: a new world over the same PlayerPrefs file.</summary>
	static GameManager Relaunch()
	{
		// Unlike the SceneTest constructor, this does not change PLAYERPREFS_PATH, so the new
		// world reads the file the previous one saved.
		Host.Reset("scene1");
		// The manager wakes with a blank GameData, and the asserts after each Relaunch show that
		// the saved data replaces it.
		return Manager();
	}

	[Fact]
	public void AFirstLaunchWritesASaveThatAResumedLaunchReadsBack()
	{
		// The per-test PlayerPrefs file starts empty, so the "data" key only appears once the
		// first manager has woken.
		Assert.False(PlayerPrefs.HasKey("data"));
		GameData fresh = Manager().data;
		Assert.True(PlayerPrefs.HasKey("data"));
		Assert.Equal(("scene1", -1), (fresh.currentScene, fresh.checkPoint));
		// Only the first of the ten unlock flags starts open.
		Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 9)), fresh.isUnlock);

		GameData data = GameManager.instance.data;
		data.checkPoint = 2;
		data.camAxis = FollowScript.FollowAxis.XY;
		data.camPos.V3 = new Vector3(1, 2, -10);
		data.charPos.V3 = new Vector3(3, 4, 0);
		data.isUnlock[3] = true;
		// Every field set above is checked after the relaunch, so any of them left out of the save
		// makes this test fail.
		GameManager.instance.save();

		GameData back = Relaunch().data;
		Assert.Equal((2, FollowScript.FollowAxis.XY), (back.checkPoint, back.camAxis));
		Assert.Equal(new Vector3(1, 2, -10), back.camPos.V3);
		Assert.Equal(new Vector3(3, 4, 0), back.charPos.V3);
		Assert.True(back.isUnlock[3]);
		// The scene named by the save is loaded on a frame rather than during the wake, so the
		// check waits one frame.
		Host.Frame();
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void ALaunchWhoseSaveNamesAnotherSceneLoadsIt()
	{
		Manager().setSceneByName("scene3");
		GameManager.instance.save();
		Relaunch();
		Host.Frame();
		Assert.Equal("scene3", Application.loadedLevelName);
		// The manager must still exist after the scene change it triggered.
		Assert.NotNull(GameObject.Find("GameManager"));
	}

	[Fact]
	public void EachStageNameOpensItsFlagAndClearsTheCheckpoint()
	{
		GameManager manager = Manager();
		// These eight names open flags 1 to 8 in order, and flag 0 is open from the start, so
		// after name i there are i + 2 open flags; for example, "stage4c3" at i = 5 opens flag 6
		// and leaves 7 open.
		string[] stages = { "scene2", "scene3", "scene4", "stage4-s1", "stage4-s2-2", "stage4c3", "stage4-4", "stage4-5" };
		for (int i = 0; i < stages.Length; i++)
		{
			// Setting a nonzero checkpoint before each name shows that every name resets it to -1.
			manager.data.checkPoint = 5;
			manager.setSceneByName(stages[i]);
			Assert.Equal((stages[i], -1), (manager.data.currentScene, manager.data.checkPoint));
			Assert.Equal(i + 2, manager.data.isUnlock.Count(open => open));
			Assert.True(manager.data.isUnlock[i + 1]);
		}
		// An unknown name opens no further flag, so the count stays at the 9 reached after the
		// last stage and one flag stays shut.
		manager.setSceneByName("nowhere");
		Assert.Equal(9, manager.data.isUnlock.Count(open => open));
	}

	[Fact]
	public void ASecondManagerOnlyDestroysItselfAndATestResetOverwritesTheSave()
	{
		// A manager marked isTestReset, given a blank GameData before it wakes.
		static GameObject TestReset()
		{
			GameObject go = Obj("GameManager");
			Add<GameManager>(go, m => { m.data = new GameData(); m.isTestReset = true; });
			Wake(go);
			return go;
		}
		GameManager first = Manager();
		first.setSceneByName("scene4");
		first.save();
		GameObject second = TestReset();
		Host.Frame();
		// A destroyed GameObject converts to false, so the second manager is gone after the frame;
		// the first stays the instance and no scene is loaded.
		Assert.False(second);
		Assert.Same(first, GameManager.instance);
		Assert.Equal("scene1", Application.loadedLevelName);
		// The duplicate did not overwrite the save: the relaunch still reads scene4.
		Assert.Equal("scene4", Relaunch().data.currentScene);
		// With no other manager present, the test-reset manager does write its blank data, so the
		// next launch is back at scene1.
		Host.Reset("scene1");
		TestReset();
		Assert.Equal("scene1", Relaunch().data.currentScene);
	}

	[Fact]
	public void QuittingSaves()
	{
		Manager().data.checkPoint = 7;
		// There is no explicit save call here, so the checkpoint reaches the file only through the
		// manager's handling of the quit.
		Application.Quit();
		Assert.Equal(7, Relaunch().data.checkPoint);
	}

	[Fact]
	public void TheSingletonIsOneUntilDestroyed()
	{
		Singleton one = Singleton.GetInstance();
		Assert.Same(one, Singleton.GetInstance());
		Singleton.DestroyInstance();
		Assert.NotSame(one, Singleton.GetInstance());
	}

	/// <summary>
	/// Builds an inactive menu button with a collider for the tap to hit and a hidden child lock
	/// image; the test asserts the image is shown when the stage's flag is shut.
	/// </summary>
	static MenuLoadSceneScript StageButton(string scene, int index, float x)
	{
		GameObject go = Obj(scene, x, 0);
		go.tag = "MenuBtt";
		Add<BoxCollider2D>(go);
		GameObject lockImg = Obj("lock", x, 0, go.transform);
		lockImg.SetActive(false);
		var button = Add<MenuLoadSceneScript>(go, b => { b.sceneName = scene; b.index = index; b.lockImg = lockImg; });
		Wake(go);
		return button;
	}

	[Fact]
	public void ATapOnAnOpenStageRecordsAndLoadsItAndOneOnAShutStageDoesNothing()
	{
		Cam();
		Manager().data.isUnlock[1] = true;
		// The buttons sit at x -3 and 3, so one tap cannot hit both; only flag 1 is open.
		MenuLoadSceneScript open = StageButton("scene2", 1, -3), shut = StageButton("scene3", 2, 3);
		Wake(Add<MouseTouchHandle>(Obj("touch")).gameObject);
		Host.Frame();
		// After the first frame, the lock shows only on the stage whose flag is shut.
		Assert.False(open.lockImg.activeSelf);
		Assert.True(shut.lockImg.activeSelf);

		Click(shut.gameObject);
		Assert.Equal("scene1", Application.loadedLevelName);
		Click(open.gameObject);
		Assert.Equal("scene2", Application.loadedLevelName);
		Assert.Equal("scene2", GameManager.instance.data.currentScene);
	}

	[Fact]
	public void ATapOnStageOneLandsThereThoughTheSaveNamesAnotherSceneWithItsOwnManager()
	{
		Cam();
		Manager().setSceneByName("scene2");
		GameManager.instance.save();
		// Index 0 is the flag that starts open.
		MenuLoadSceneScript first = StageButton("scene1", 0, 0);
		Wake(Add<MouseTouchHandle>(Obj("touch")).gameObject);
		Host.Frame();
		Click(first.gameObject);
		Assert.Equal("scene1", Application.loadedLevelName);
		// A hero named "main char 2" and a second manager named "scene1 GameManager" arrive the
		// way stage 1's own objects would.
		GameObject hero = Obj("main char 2");
		Manager("scene1 GameManager");
		Wake(hero);
		Host.Frame();
		// Neither the save naming scene2 nor the second manager moves the player off scene1, and
		// the hero survives.
		Assert.Equal("scene1", Application.loadedLevelName);
		Assert.True(hero);
	}

	[Fact]
	public void ADragIsNotATap()
	{
		Cam();
		Manager().data.isUnlock[1] = true;
		MenuLoadSceneScript open = StageButton("scene2", 1, 0);
		Wake(Add<MouseTouchHandle>(Obj("touch")).gameObject);
		// Press over the button, then release 1.2 world units to the right; after two frames no
		// scene has loaded, so moving that far between press and release is not taken as a tap.
		Host.Mouse(OnScreen(open.gameObject), true);
		Host.Frame();
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(1.2f, 0, 0)), false);
		Host.Frame();
		Host.Frame();
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void TheMenuFollowsADragIsPushedOnReleaseAndStaysWithinItsBounds()
	{
		Cam();
		GameObject menu = Obj("menu", 0, 0);
		Add<Rigidbody2D>(menu);
		// The bounds are crossed by name: boundR is at x -4 and boundL at x 4.
		var move = Add<MoveMenu>(menu, m => { m.boundR = Obj("boundR", -4, 0).transform; m.boundL = Obj("boundL", 4, 0).transform; });
		Wake(menu);
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)), true);
		Host.Frame();
		// Moving the pointer one unit left moves the menu one unit left on the next frame.
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(-1, 0, 0)), true);
		Host.Frame();
		Assert.Equal(-1f, menu.transform.position.x, 3);
		// Releasing after a further half-unit move leaves the body with a leftward velocity.
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(-1.5f, 0, 0)), false);
		Host.Frame();
		Assert.True(menu.rigidbody2D.velocity.x < 0);
		// Two seconds of drift end at x -4, the position of boundR.
		Host.Run(2);
		Assert.Equal(-4f, menu.transform.position.x, 3);
	}
}
