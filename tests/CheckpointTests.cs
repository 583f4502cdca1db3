/*
 * Checks checkpoint saving, the death and respawn cycle, resuming from saved data, the gravity
 * switch and the reset scripts. Most tests start from Reached, which puts the hero on a checkpoint
 * at x 2 that holds a trap at x 4. Later assertions compare against those two positions. Saved
 * state is read from GameManager.instance.data and from the 'data' string in PlayerPrefs, and ad
 * requests are counted on the UM_AdManager singleton. Timed steps such as respawning are reached
 * with Host.Run durations just either side of the expected delay.
 */
using UnityEngine;
using Xunit;

/// <summary>Death, checkpoints and respawn.</summary>
public class CheckpointTests : SceneTest
{
	/// <summary>
	/// Shared ad manager; its interstitialsAsked counter shows how many ads have been requested.
	/// </summary>
	static UM_AdManager Ads => SA_Singleton<UM_AdManager>.instance;

	/// <summary>The hero passes a checkpoint at x 2 that resets a trap; the camera follows him there.</summary>
	static (Stage, cp5Script, GameObject trap) Reached(Stage s = null)
	{
		s = s ?? new Stage();
		GameObject trap = Stage.Thing("trap", 4, 0);
		trap.AddComponent<Trap5_1Script>();
		cp5Script cp = s.Checkpoint(2, 3, trap);
		// Only x is changed, so the hero keeps the height Stage gave him.
		s.hero.transform.position = new Vector3(2, s.hero.transform.position.y, 0);
		Host.Frame();
		Host.Trigger(s.hero, cp.gameObject);
		return (s, cp, trap);
	}

	[Fact]
	public void ACheckpointIsSavedOnceWithTheViewAndTheHero()
	{
		var (s, cp, _) = Reached();
		GameData data = GameManager.instance.data;
		Assert.Equal((3, FollowScript.FollowAxis.X), (data.checkPoint, data.camAxis));
		Assert.Equal(new Vector3(2, 0, -10), data.camPos.V3);
		Assert.Equal(new Vector3(2, 0, 0), data.charPos.V3);
		// The saved camera offset (0, 0, 10) is hero (2, 0, 0) minus camera (2, 0, -10).
		Assert.Equal(new Vector3(0, 0, 10), data.camDist.V3);
		Assert.Equal((2f, true), (data.camMinX, data.isFollow));
		Assert.Equal(2f, s.follow.minX);
		// The block wall is expected 5 × aspect to the left of the checkpoint at x 2.
		Assert.Equal(2 - 5 * Camera.main.aspect, s.character.blockWall.transform.position.x, 4);
		// The save also reaches PlayerPrefs as an XML-like string under the 'data' key.
		Assert.Contains("<checkPoint>3</checkPoint>", PlayerPrefs.GetString("data"));

		// A second entry at x 2.5 leaves the saved hero x at 2, so the checkpoint saves only once.
		s.hero.transform.position = new Vector3(2.5f, 0, 0);
		Host.Trigger(s.hero, cp.gameObject);
		Assert.Equal(2f, GameManager.instance.data.charPos.x);
	}

	[Fact]
	public void DyingBringsTheHeroBackAtTheCheckpointThreeSecondsLaterWithItsObjectsReset()
	{
		var (s, _, trap) = Reached();
		// The trap, the follow axis and the hero are moved away from their saved state, so the
		// respawn can be seen restoring each one.
		trap.transform.position = new Vector3(7, 1, 0);
		s.follow.setFollowAxis(FollowScript.FollowAxis.XY);
		s.hero.transform.position = new Vector3(5, 0, 0);
		s.character.dieTree();
		// This death requests one interstitial ad.
		Assert.Equal(1, Ads.interstitialsAsked);
		Assert.Contains(s.character.dieClip, s.hero.audio.played);
		Assert.True(s.character.animator.GetBool("dead"));
		Assert.True(s.control.isDead);
		// Between 0.4 and 0.6 seconds after death, the hero's collider becomes a trigger.
		Host.Run(0.4f);
		Assert.False(s.hero.collider2D.isTrigger);
		Host.Run(0.2f);
		Assert.True(s.hero.collider2D.isTrigger);
		// Dying again while already dead requests no second ad.
		s.character.dieTree();
		Assert.Equal(1, Ads.interstitialsAsked);
		// At about 3.1 seconds in total the hero is back. His flags are cleared, the trap is at
		// its saved x of 4, he stands at the checkpoint, and the camera and axis are as saved.
		Host.Run(2.5f);
		Assert.False(s.character.isDie || s.control.isDead || s.hero.collider2D.isTrigger);
		Assert.Equal(new Vector3(4, 0, 0), trap.transform.position);
		Assert.Equal(new Vector3(2, 0, 0), s.hero.transform.position);
		Assert.True(s.character.animator.GetBool("idle"));
		Assert.Equal(FollowScript.FollowAxis.X, s.follow.followAxis);
		Assert.Equal(new Vector3(2, 0, -10), s.camera.transform.position);

		// Moving the hero afterwards shows that no further respawn is pending.
		s.hero.transform.position = new Vector3(6, 0, 0);
		Host.Run(1);
		Assert.Equal(6f, s.hero.transform.position.x);
	}

	[Fact]
	public void WithoutACheckpointDeathReloadsTheLevel()
	{
		var s = new Stage();
		s.character.dieTree();
		// The reload happens between 2.9 and 3.1 seconds after death and destroys the hero object.
		Host.Run(2.9f);
		Assert.True(s.hero);
		Host.Run(0.2f);
		Assert.False(s.hero);
		// With no checkpoint, the current level, scene1, is loaded again.
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void TheOtherDeathsHaveTheirOwnTriggersAndNoAd()
	{
		var (s, _, _) = Reached();
		s.character.dieTree2();
		// dead4, called while the dieTree2 death is under way, sets nothing.
		s.character.dead4();
		Assert.True(s.character.animator.GetBool("dead2"));
		Assert.False(s.character.animator.GetBool("dead4"));
		Host.Run(3.1f);
		Assert.False(s.character.isDie);
		// Once the first death has ended dead4 works, and neither kind of death requests an ad.
		s.character.dead4();
		Assert.True(s.character.animator.GetBool("dead4"));
		Assert.Equal(0, Ads.interstitialsAsked);
		Host.Run(3.1f);
		Assert.Equal(new Vector3(2, 0, 0), s.hero.transform.position);
	}

	[Fact]
	public void ALaunchResumesAtTheSavedCheckpoint()
	{
		var saved = new Stage();
		saved.follow.setFollowAxis(FollowScript.FollowAxis.XY);
		// The first stage saves with the XY axis; Host.Reset then starts scene1 afresh and the
		// later assertions read that save.
		Reached(saved);
		Host.Reset("scene1");
		// This stage is built at x -3 and not woken, so the checkpoints can be wired before its
		// scripts start.
		var s = new Stage(-3, 0, false);
		s.follow.setFollowAxis(FollowScript.FollowAxis.Y);
		cp5Script cp = s.Checkpoint(2, 3);
		s.character.cps = new GameObject("cps").AddComponent<CPManagerScript>();
		// The list holds checkpoint number 1 at x 9 and number 3 at x 2; the saved checkPoint of 3
		// selects the second.
		s.character.cps.cps = new[] { s.Checkpoint(9, 1), cp };
		s.Wake();
		Assert.Same(cp.gameObject, s.character.checkpoint);
		Assert.Equal(new Vector3(2, 0, 0), s.hero.transform.position);
		// The saved XY axis overrides the Y axis set on this stage.
		Assert.Equal(FollowScript.FollowAxis.XY, s.follow.followAxis);
		Assert.Equal(2f, s.camera.transform.position.x, 3);
		Assert.Equal(2f, s.follow.minX);
		Assert.Equal(2 - 5 * Camera.main.aspect, s.character.blockWall.transform.position.x, 4);
		// A respawn after death also uses the loaded checkpoint and axis.
		s.character.dieTree();
		Host.Run(3.1f);
		Assert.Equal((new Vector3(2, 0, 0), FollowScript.FollowAxis.XY), (s.hero.transform.position, s.follow.followAxis));
	}

	[Fact]
	public void AGravitySwitchTurnsTheHeroUpsideDownAndBack()
	{
		var s = new Stage();
		GameObject zone = Stage.Thing("gravity", 0, 0, false);
		var gravity = zone.AddComponent<gravityChangeScript>();
		gravity.player = zone.audio;
		GameObject check = new GameObject("gravitycheck");
		check.AddComponent<BoxCollider2D>();
		Host.Frame();
		// Two enter events play only one sound.
		Host.Trigger(check, zone);
		Host.Trigger(check, zone);
		Host.Frame();
		Assert.Single(zone.audio.played);
		// Gravity flips to -1 and the hero turns 180 degrees about z.
		Assert.Equal(-1, s.hero.rigidbody2D.gravityScale);
		Assert.Equal(180, s.hero.transform.eulerAngles.z, 3);
		s.control.setMoveRight();
		Host.Frame();
		// While upside down, moving right gives an x scale of -1.
		Assert.Equal(-1, s.hero.transform.localScale.x);

		// Leaving the zone plays a second sound and restores gravity and rotation.
		Host.Trigger(check, zone, "Exit");
		Host.Frame();
		Assert.Equal(2, zone.audio.played.Count);
		Assert.Equal(1, s.hero.rigidbody2D.gravityScale);
		Assert.Equal(0, s.hero.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void ResetScriptsPutWhatTheyHoldBackAtTheStart()
	{
		Cam(5, 0);
		GameObject a = Stage.Thing("a", 1, 1), b = Stage.Thing("b", 2, 2), c = Stage.Thing("c", 3, 3), bg = Stage.Thing("bg", 4, 4);
		a.AddComponent<ResetScript>();
		b.AddComponent<resetScript2>();
		c.AddComponent<Trap5_1Script>();
		GameObject tile = new GameObject("tile");
		tile.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(), new Rect(0, 0, 400, 100), Vector2.zero, 100);
		GameObject repeatObj = new GameObject("repeat");
		var repeat = repeatObj.AddComponent<RepeatBG3>();
		repeat.centerBG = new[] { tile };
		// This tile is 4 × 1 units (400 × 100 pixels at 100 per unit), and its copies have no
		// overlap.
		repeat.deltaX = new[] { 0f };
		bg.AddComponent<resetBG>().repeat = repeat;
		var cp = new GameObject("cp").AddComponent<cp5Script>();
		cp.resetObjs = new[] { a, b, c, bg };
		Host.Frame();
		// After one frame, each held object is pushed 5 units along every axis and turned 30
		// degrees about z.
		foreach (GameObject go in cp.resetObjs)
		{
			go.transform.position += new Vector3(5, 5, 5);
			go.transform.rotation = Quaternion.Euler(0, 0, 30);
		}
		a.rigidbody2D.velocity = Vector2.one;
		repeatObj.transform.position = new Vector3(9, 0, 0);
		cp.reset();
		// a returns to its start, is made kinematic, and has zero velocity and rotation.
		Assert.Equal((new Vector3(1, 1, 0), true, Vector2.zero, 0f), (a.transform.position, a.rigidbody2D.isKinematic, a.rigidbody2D.velocity, a.transform.eulerAngles.z));
		Assert.Equal((new Vector3(2, 2, 0), 0f), (b.transform.position, b.transform.eulerAngles.z));
		Assert.Equal(new Vector3(3, 3, 0), c.transform.position);
		// resetBG restores bg's own position and also resets the repeat background, whose tile is
		// then expected at x 9, the repeat object's x.
		Assert.Equal(new Vector3(4, 4, 0), bg.transform.position);
		Assert.Equal(9f, tile.transform.position.x);
	}

	[Fact]
	public void TheRepeatTriggerGlidesToTheCheckpointViewAndShiftsBackByTheBoxes()
	{
		var (s, cp, trap) = Reached();
		s.follow.isBound = true;
		s.follow.maxX = 8;
		s.follow.maxY = 9;
		GameObject zone = Stage.Thing("repeat", 6, 0, false);
		var repeat = zone.AddComponent<S4C3Repeat>();
		repeat.firstBox = new GameObject("box");
		repeat.dupFirstBox = new GameObject("box 2");
		repeat.dupFirstBox.transform.position = new Vector3(10, 0, 0);
		repeat.cam = s.follow;
		repeat.control = s.control;
		repeat.character = s.character;
		repeat.cp1 = cp;
		Host.Frame();
		s.hero.transform.position = new Vector3(12, 0, 0);
		trap.transform.position = Vector3.zero;
		Host.Frame();
		// With maxX 8 the camera stops at 8, although the hero is at 12.
		Assert.Equal(8f, s.camera.transform.position.x);
		// Entering the zone freezes control and resets the checkpoint's trap to x 4.
		Host.Trigger(s.hero, zone);
		Assert.False(s.control.isActive);
		Assert.Equal(new Vector3(4, 0, 0), trap.transform.position);
		// A second entry is made mid-sequence, and heroX records where the hero stands at that
		// point.
		Host.Trigger(s.hero, zone);
		float heroX = s.hero.transform.position.x;
		Host.Run(10);
		Assert.True(s.control.isActive);
		Assert.False(s.follow.isFollow);
		// The hero is moved back by 10, the x distance from firstBox at 0 to dupFirstBox at 10.
		Assert.Equal(heroX - 10, s.hero.transform.position.x, 3);
		// The camera glides to the checkpoint view near x 2, with following left off.
		Assert.InRange(s.camera.transform.position.x, 2f, 2.2f);
	}
}
