/*
 * Drives the camera-follow, glide, trigger, camera-size, parallax and repeating-background
 * components through simulated frames, then checks where the view and the layers end up. Each test
 * builds its objects with the shared Cam, Stage and Tile helpers and wires references by hand. It
 * then advances time with Host.Frame or Host.Run and reads back positions, flags or animator
 * parameters. Collisions and triggers are raised explicitly through Host.Collide and Host.Trigger,
 * so the order of those calls is the order in which the scripts see events. The expected numbers
 * are traced from the starting positions each test sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The camera and the backgrounds.</summary>
public class CameraAndBackgroundTests : SceneTest
{
	/// <summary>
	/// Builds a camera at (x, y) that follows a hero one unit to its right and one unit above it.
	/// It then runs one frame so the follow script has started. With the defaults the camera is at
	/// (0, 2) and the hero at (1, 3).
	/// </summary>
	static (FollowScript, GameObject target) Follower(float x = 0, float y = 2)
	{
		Camera cam = Cam(x, y);
		GameObject target = Stage.Thing("main char 2", x + 1, y + 1);
		var follow = cam.gameObject.AddComponent<FollowScript>();
		follow.targetFollow = target;
		// One frame lets the script take its first offset reading, which callers assert on
		// straight away.
		Host.Frame();
		return (follow, target);
	}

	[Fact]
	public void TheViewKeepsItsOffsetOnTheFollowedAxesWithinItsBounds()
	{
		var (follow, target) = Follower();
		// The offset is target minus camera: (1 - 0, 3 - 2, 0 - (-10)) gives (1, 1, 10), which
		// places the camera at z -10.
		Assert.Equal(new Vector3(1, 1, 10), follow.distance);
		target.transform.position = new Vector3(6, 8, 0);
		Host.Frame();
		// When both axes are followed, the camera sits at target minus offset: (6 - 1, 8 - 1, 0 -
		// 10).
		Assert.Equal(new Vector3(5, 7, -10), follow.transform.position);
		follow.setFollowAxis(FollowScript.FollowAxis.X);
		target.transform.position = new Vector3(4, 0, 0);
		Host.Frame();
		// With only X followed, x becomes 4 - 1 = 3, while y keeps its last value of 7.
		Assert.Equal(new Vector3(3, 7, -10), follow.transform.position);
		follow.setFollowAxis(FollowScript.FollowAxis.Y);
		follow.isBound = true;
		follow.minY = 0;
		follow.maxY = 5;
		Host.Frame();
		// On Y alone the unbound y would be 0 - 1 = -1, which minY lifts to 0; x stays at 3 from
		// before.
		Assert.Equal(new Vector3(3, 0, -10), follow.transform.position);
		target.transform.position = new Vector3(-9, 20, 0);
		Host.Frame();
		// A target y of 20 would give 19, which maxY caps at 5; the target's x of -9 is ignored on
		// this axis.
		Assert.Equal(new Vector3(3, 5, -10), follow.transform.position);
	}

	[Fact]
	public void AGlideEndsPastItsPointMeasuresTheOffsetAgainAndCallsBackOnce()
	{
		var (follow, target) = Follower();
		int calls = 0;
		// The glide heads for x 4 from a start at x 0, so half a second in the camera should be
		// partway there.
		follow.setMoveTo(new Vector3(4, 2, -10));
		follow.setCallAfterMove(() => calls++);
		Host.Run(0.5f);
		Assert.InRange(follow.transform.position.x, 0.1f, 4f);
		// After the glide the camera may overshoot its point slightly, hence the 4 to 4.1 range,
		// and the callback has fired once over the whole run.
		Host.Run(10);
		Assert.Equal(1, calls);
		Assert.InRange(follow.transform.position.x, 4f, 4.1f);
		// Ending the glide re-measures the offset from the target at x 1, so distance.x equals 1
		// minus the camera's final x.
		Assert.Equal(1 - follow.transform.position.x, follow.distance.x, 4);
		target.transform.position += Vector3.right;
		Host.Frame();
		// With the new offset, moving the target one unit right moves the camera one unit, to
		// about 5.
		Assert.InRange(follow.transform.position.x, 5f, 5.1f);
		// setMoveBy is relative: from about 5, a shift of -2 lands near 3.
		follow.setMoveBy(new Vector3(-2, 0, 0));
		Host.Run(10);
		Assert.InRange(follow.transform.position.x, 2.9f, 3.1f);
	}

	[Fact]
	public void AFixedFollowStopsOutsideItsBoundsAndTakesUpAgainWhenTheTargetCrossesBack()
	{
		Camera cam = Cam(0, 2);
		GameObject target = Stage.Thing("main char 2", 1, 3);
		var follow = cam.gameObject.AddComponent<FollowScript>();
		follow.targetFollow = target;
		// A fixed follow starts with following turned off and waits for the target to pass the
		// fixed point at x 2.
		follow.isFixedFollow = true;
		follow.isFollow = false;
		follow.fixedFollowPos = new GameObject("fixed").transform;
		follow.fixedFollowPos.position = new Vector3(2, 2, 0);
		Host.Frame();
		Host.Frame();
		// The target at x 1 has not reached x 2, so two frames leave the camera where it began.
		Assert.Equal(new Vector3(0, 2, -10), cam.transform.position);
		target.transform.position = new Vector3(3, 1, 0);
		Host.Frame();
		Assert.True(follow.isFollow);
		// Once the target passes, the offset is measured from the fixed point rather than the
		// target: (2 - 0, 2 - 2, 0 - (-10)).
		Assert.Equal(new Vector3(2, 0, 10), follow.distance);
		Host.Frame();
		// The next frame follows with that offset: target x 3 minus 2 gives 1.
		Assert.Equal(1f, cam.transform.position.x);

		follow.isBound = true;
		follow.minX = -5;
		follow.maxX = 1.5f;
		follow.maxY = 5;
		// A target at x 9 would put the camera at 7, past maxX 1.5, so following stops and the
		// camera is held at the bound.
		target.transform.position = new Vector3(9, 1, 0);
		Host.Frame();
		Assert.False(follow.isFollow);
		Assert.Equal(1.5f, cam.transform.position.x);
		// Back at x 2 the camera would sit at 0, inside the bounds, so following resumes.
		target.transform.position = new Vector3(2, 3, 0);
		Host.Frame();
		Assert.True(follow.isFollow);

		// This second follower never has isFollow cleared, so on its first frame it takes its
		// offset from the shared fixed point. Fixed (2, 2, 0) minus (0, 2, 0) is (2, 0, 0), and
		// target (2, 3, 0) minus that gives (0, 3, 0).
		var following = Stage.Thing("from the start", 0, 2, false).AddComponent<FollowScript>();
		following.targetFollow = target;
		following.isFixedFollow = true;
		following.fixedFollowPos = follow.fixedFollowPos;
		Host.Frame();
		Assert.Equal(new Vector3(0, 3, 0), following.transform.position);
	}

	[Fact]
	public void ATimedMoveCallsItsActionOnceAndTheFlipperSequenceReturnsToTheHero()
	{
		var (follow, target) = Follower();
		GameObject flipper = Stage.Thing("flipper", 6, 2, false);
		var script = flipper.AddComponent<FlipperScript>();
		script.light = new GameObject("light");
		script.cameraFollow = follow;
		GameObject button = Stage.Thing("switch", 0, 0, false);
		var press = button.AddComponent<congtacFlipper>();
		press.flipper = flipper;
		press.aboveCheck = new GameObject("above");
		press.aboveCheck.transform.position = new Vector3(0, 2, 0);
		Host.Frame();
		// The flipper's light starts switched off once the scripts have started.
		Assert.False(script.light.activeSelf);

		// Pressing the switch hides it and starts a timed camera move toward the flipper at x 6.
		Host.Collide(target, button);
		Assert.False(press.isShow);
		Host.Run(2.1f);
		// About two seconds in, the camera has left x 0; a second later it has reached the
		// flipper. By then the light is on and a sound with a null clip has been played through
		// the flipper's audio.
		Assert.True(follow.transform.position.x > 0.5f);
		Host.Run(1);
		Assert.True(follow.transform.position.x > 5.8f);
		Assert.True(script.light.activeSelf);
		Assert.Contains(null, flipper.audio.played);
		Host.Run(1.7f);
		// After a further 1.7 seconds the camera is back at x 0 and follows the hero again as
		// normal.
		Assert.InRange(follow.transform.position.x, -0.1f, 0.1f);
		target.transform.position += Vector3.right;
		Host.Frame();
		Assert.InRange(follow.transform.position.x, 0.9f, 1.1f);
		// reset undoes the sequence's visible changes: the light goes off and the switch is shown
		// again.
		press.reset();
		Assert.False(script.light.activeSelf);
		Assert.True(press.isShow);
	}

	[Fact]
	public void TriggersSetTheFollowAxisAndGlideTheViewWithTheHeroFrozen()
	{
		// Stage supplies the hero, his controller and a follow camera at the given position.
		var s = new Stage(0, 2);
		GameObject a = Stage.Thing("axis", 1, 2, false), b = Stage.Thing("axis 2", 1, 2, false);
		a.AddComponent<CameraFollow45>().followScript = s.follow;
		var trigger = b.AddComponent<TriggerCameraScript>();
		trigger.camera = s.camera.gameObject;
		trigger.character = s.hero;
		Host.Frame();
		// Entering each axis trigger sets its own follow axis: CameraFollow45 gives XY and
		// TriggerCameraScript gives X.
		Host.Trigger(s.hero, a);
		Assert.Equal(FollowScript.FollowAxis.XY, s.follow.followAxis);
		Host.Trigger(s.hero, b);
		Assert.Equal(FollowScript.FollowAxis.X, s.follow.followAxis);

		GameObject next = Stage.Thing("next", 0, 2, false);
		var glide = next.AddComponent<cameraNext2Stage3Script>();
		glide.character = s.hero;
		glide.camera = s.camera.gameObject;
		Host.Frame();
		s.hero.transform.position = new Vector3(3, 3, 0);
		// The glide trigger freezes the hero's control and switches following to XY at once.
		Host.Trigger(s.hero, next);
		Assert.False(s.control.isActive);
		Assert.Equal(FollowScript.FollowAxis.XY, s.follow.followAxis);
		// Within ten seconds the glide has finished, control is handed back and the camera has
		// caught up with the hero at x 3.
		Host.Run(10);
		Assert.True(s.control.isActive);
		Assert.InRange(s.camera.transform.position.x, 3f, 3.2f);
	}

	[Fact]
	public void TheLookAheadShiftsOnceAndItsTwinShiftsBack()
	{
		var s = new Stage(0, 2);
		var ahead = new cameraNext3Stage3Script[2];
		for (int i = 0; i < 2; i++)
		{
			ahead[i] = Stage.Thing("ahead " + i, 0, 2, false).AddComponent<cameraNext3Stage3Script>();
			ahead[i].character = s.hero;
			ahead[i].camera = s.follow;
			// Only the second trigger is marked isRight, and it is the one that brings the view
			// back.
			ahead[i].isRight = i == 1;
		}
		Host.Frame();
		Host.Trigger(s.hero, ahead[0].gameObject);
		Assert.False(s.control.isActive);
		Host.Run(5);
		Assert.True(s.control.isActive);
		float shifted = s.camera.transform.position.x;
		// The expected shift is 0.75 × 5 × aspect, with 0.2 allowed for overshoot.
		Assert.InRange(shifted, 5 * Camera.main.aspect * 0.75f, 5 * Camera.main.aspect * 0.75f + 0.2f);
		// Leaving and re-entering the first trigger does not take control away again, so the shift
		// happens only once.
		Host.Trigger(s.hero, ahead[0].gameObject, "Exit");
		Host.Trigger(s.hero, ahead[0].gameObject);
		Assert.True(s.control.isActive);
		Host.Trigger(s.hero, ahead[1].gameObject);
		Host.Run(5);
		Assert.True(s.control.isActive);
		// The twin returns the camera to about x 0, approaching from slightly below.
		Assert.InRange(s.camera.transform.position.x, -0.2f, 0f);
	}

	[Fact]
	public void TheCameraSizeChangesOnlyOnAChangeAndControlComesBackWithTheButtonsPlaced()
	{
		var s = new Stage();
		GameObject camObj = s.camera.gameObject;
		var anim = camObj.AddComponent<Animator>();
		var size = camObj.AddComponent<cameraStage3Script>();
		size.control = s.control;
		size.controlJump = new GameObject("jump").AddComponent<ControlJumpScript>();
		size.controlJump.gameObject.AddComponent<CircleCollider2D>();
		size.controlButtonL = new GameObject("left").AddComponent<controlButton>();
		size.controlButtonR = new GameObject("right").AddComponent<controlButton>();
		size.controlButtonL.other = size.controlButtonR;
		size.controlButtonR.other = size.controlButtonL;
		size.controlButtonR.isRight = true;
		foreach (controlButton b in new[] { size.controlButtonL, size.controlButtonR })
		{
			b.gameObject.AddComponent<BoxCollider2D>();
			b.character = s.control;
			b.jump = size.controlJump;
		}
		GameObject big = Stage.Thing("big", 0, 0, false), small = Stage.Thing("small", 0, 0, false);
		big.AddComponent<setBigCameraScript>().camera = size;
		big.GetComponent<setBigCameraScript>().character = s.hero;
		small.AddComponent<setSmallCameraScript>().camera = size;
		small.GetComponent<setSmallCameraScript>().character = s.hero;
		Host.Frame();
		// Entering the small trigger first sets no 'nho' parameter, so a size command fires only
		// when it changes the current size.
		Host.Trigger(s.hero, small);
		Assert.False(anim.GetBool("nho"));
		Host.Trigger(s.hero, big);
		Assert.True(anim.GetBool("to"));
		anim.ResetTrigger("to");
		// After 'to' is cleared, a second entry into the big trigger does not set it again.
		Host.Trigger(s.hero, big);
		Assert.False(anim.GetBool("to"));
		Host.Trigger(s.hero, small);
		Assert.True(anim.GetBool("nho"));

		size.deActiveCharacter();
		// With the orthographic size set to 10 before resetControl, the jump button is expected at
		// scale 2 and the left button at local y -7.5.
		Camera.main.orthographicSize = 10;
		size.resetControl();
		Assert.True(s.control.isActive);
		Assert.Equal(new Vector3(2, 2, 2), size.controlJump.transform.localScale);
		Assert.Equal(-7.5f, size.controlButtonL.transform.localPosition.y, 3);
	}

	[Fact]
	public void SimpleCamerasFollowTheHeroWithinTheirRanges()
	{
		GameObject hero = Stage.Thing("main char 2", 0, 0);
		Camera cam = Cam(0, 2);
		cam.gameObject.AddComponent<cameraStage1>();
		GameObject other = Stage.Thing("camera 3", 0, 1, false);
		other.AddComponent<CameraScript3>();
		GameObject mover = Stage.Thing("camera move", 0, 0, false);
		var move = mover.AddComponent<CameraMove>();
		move.targetFollow = hero;
		move.isBound = true;
		move.maxX = 10;
		move.maxY = 1;
		GameObject lift = Stage.Thing("camera cp", 0, 0);
		var cp = lift.AddComponent<cameraCP1Script>();
		Host.Frame();
		// Each row gives the hero's x, then the x expected for cameraStage1, CameraScript3 and
		// CameraMove. For example, hero x -30 puts cameraStage1 at -23 while the other two stay at
		// 0. At hero x 90, cameraStage1 is still expected at -23 while CameraMove is capped at
		// maxX 10.
		foreach (var (x, stage1, three, moved) in new[] { (50f, 50f, 50f, 10f), (-10f, -10f, 0f, 0f), (-30f, -23f, 0f, 0f), (90f, -23f, 0f, 10f) })
		{
			hero.transform.position = new Vector3(x, 5, 0);
			Host.Frame();
			// CameraMove's y is expected to be 1 in each row, because the hero's y of 5 is capped
			// by maxY 1.
			Assert.Equal((stage1, three, moved, 1f), (cam.transform.position.x, other.transform.position.x, mover.transform.position.x, mover.transform.position.y));
		}
		mover.SendMessage("setMoveTo", new Vector3(8, 1, 0));
		Host.Run(0.5f);
		// Starting from x 10, the move toward x 8 is half done after half a second, giving 9.
		Assert.Equal(9f, mover.transform.position.x, 2);
		Host.Run(1);
		hero.transform.position = new Vector3(5, 5, 0);
		Host.Frame();
		// Once the move has ended, CameraMove follows the hero again, who is now at x 5.
		Assert.Equal(5f, mover.transform.position.x);
		// move lifts the platform to y 3 in one second, and after stop it stays there.
		cp.move();
		Host.Run(1);
		Assert.Equal(3f, lift.transform.position.y, 2);
		cp.stop();
		Host.Run(1);
		Assert.Equal(3f, lift.transform.position.y, 2);
	}

	/// <summary>
	/// Makes a sprite tile 10 × 5 units in size (a 1000 × 500 pixel rect at 100 pixels per unit)
	/// with a box collider. The tile is placed at world x and depth z, optionally under a parent.
	/// </summary>
	static GameObject Tile(string name, float x, float z = 0, Transform parent = null)
	{
		var tile = new GameObject(name);
		if (parent != null) tile.transform.parent = parent;
		tile.transform.position = new Vector3(x, 0, z);
		tile.AddComponent<BoxCollider2D>();
		tile.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(), new Rect(0, 0, 1000, 500), Vector2.zero, 100);
		return tile;
	}

	[Fact]
	public void LayersTrailTheCameraByTheirDepth()
	{
		Camera cam = Cam();
		GameObject near = Tile("near", 0, 1), far = Tile("far", 0, 2);
		var parallax = cam.gameObject.AddComponent<Parallaxing>();
		parallax.backgrounds = new[] { near.transform, far.transform };
		parallax.smoothing = 50;
		Host.Frame();
		cam.transform.position += new Vector3(0.005f, 0, 0);
		Host.Frame();
		// A camera step of 0.005 leaves the near layer where it was.
		Assert.Equal(0f, near.transform.position.x);
		cam.transform.position += new Vector3(-1, 0, 0);
		Host.Frame();
		// After a step of -1, the far layer at depth 2 has moved twice as far as the near layer at
		// depth 1.
		Assert.Equal(-1f, near.transform.position.x, 4);
		Assert.Equal(-2f, far.transform.position.x, 4);
		parallax.rollBack(1);
		parallax.rollBack(7, 0);
		// After the two rollBack calls the near layer is expected at 7 and the far layer at -3.
		Assert.Equal((7f, -3f), (near.transform.position.x, far.transform.position.x));
	}

	[Fact]
	public void RepeatingBackgroundsSendTheFarCopyAheadAndTurnRoles()
	{
		Cam();
		GameObject layer = new GameObject("layer");
		GameObject center = Tile("bg", 0, 0, layer.transform);
		// Scaling the 10-unit tile by 2 in x makes it 20 units wide.
		center.transform.localScale = new Vector3(2, 1, 1);
		GameObject walker = Stage.Thing("walker", 0, 0, false);
		var repeat = walker.AddComponent<RepeatBG3>();
		repeat.centerBG = new[] { center };
		repeat.deltaX = new[] { 1f };
		GameObject single = Tile("single", 0, 0, new GameObject("layer 2").transform);
		var one = walker.AddComponent<repeatBGScript>();
		one.centerBG = single;
		one.deltaX = 0.5f;
		Host.Frame();
		float[] Xs(GameObject l) => l.transform.Cast<Transform>().Select(t => t.position.x).OrderBy(x => x).ToArray();
		// Copies sit on each side at one width minus deltaX: 20 - 1 = 19, and for the 10-unit
		// single tile 10 - 0.5 = 9.5.
		Assert.Equal(new[] { -19f, 0, 19 }, Xs(layer));
		Assert.Equal(new[] { -9.5f, 0, 9.5f }, Xs(single.transform.parent.gameObject));

		GameObject right = layer.transform.Cast<Transform>().First(t => t.position.x == 19).gameObject;
		Host.Trigger(walker, right);
		// Touching the right copy sends the far-left one from -19 to 19 + 19 = 38, and the touched
		// copy becomes the centre.
		Assert.Equal(new[] { 0f, 19, 38 }, Xs(layer));
		Assert.Same(right, repeat.centerBG[0]);
		GameObject right2 = single.transform.parent.Cast<Transform>().First(t => t.position.x == 9.5f).gameObject;
		// The single-tile script does the same with a spacing of 9.5.
		Host.Trigger(walker, right2);
		Assert.Equal(new[] { 0f, 9.5f, 19 }, Xs(single.transform.parent.gameObject));

		walker.transform.position = new Vector3(100, 0, 0);
		repeat.resetToCamPos();
		// The expected positions are centred on x 100, where the walker now stands, and keep the
		// spacing of 19.
		Assert.Equal(new[] { 81f, 100, 119 }, Xs(layer));
	}

	[Fact]
	public void CloudsDriftFollowersCopyVelocityAndVisibilityIsTracked()
	{
		GameObject target = Stage.Thing("target", 0, 0);
		target.rigidbody2D.velocity = new Vector2(4, 2);
		GameObject layer = Stage.Thing("layer", 0, 0);
		var follower = layer.AddComponent<ParallaxFollowScript>();
		follower.targetFollow = target;
		follower.followAxis = ParallaxFollowScript.FollowAxis.X;
		GameObject cloud = new GameObject("cloud");
		cloud.AddComponent<cloudMoveScript>().velocity = 0.1f;
		GameObject thing = Tile("thing", 0);
		var visible = thing.AddComponent<VisibleScript>();
		Host.Run(0.2f);
		// Following only X, the layer is expected to take (2, 0) from the target's velocity of (4,
		// 2).
		Assert.Equal(new Vector2(2, 0), layer.rigidbody2D.velocity);
		Assert.Equal(1f, cloud.transform.position.x, 4);
		Assert.True(visible.isVis);
		// Making the renderer invisible disables the VisibleScript and clears isVis; making it
		// visible again re-enables the script.
		thing.GetComponent<SpriteRenderer>().isVisible = false;
		Host.Frame();
		Assert.False(visible.enabled);
		Assert.False(visible.isVis);
		thing.GetComponent<SpriteRenderer>().isVisible = true;
		Host.Frame();
		Assert.True(visible.enabled);
	}
}
