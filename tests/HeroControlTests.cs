/*
 * These tests drive the hero through a fresh Stage in each test. Touches, mouse presses, trigger
 * and collision messages go in through Host, time is stepped with Host.Frame or Host.Run, and the
 * asserts read the control component and the hero's rigidbody. Buttons builds the on-screen left,
 * right and jump controls, so any test that holds a button calls it first. Ground contact is
 * switched by sending a trigger between the feet and the ground, with "Exit" to leave and no phase
 * to come back, and this is how every in-air case is set up.
 */
using UnityEngine;
using Xunit;

/// <summary>The hero's controls, the ground under him, pause and give up.</summary>
public class HeroControlTests : SceneTest
{
	/// <summary>
	/// Builds three buttons and returns them as left, right and jump. All three are parented to the
	/// stage camera, so their positions are asserted in camera-local space. Both direction buttons
	/// get the same control and the same jump button, and each is given the other direction button.
	/// One Host.Frame is run before returning, ahead of any touch.
	/// </summary>
	static (controlButton left, controlButton right, ControlJumpScript jump) Buttons(Stage s)
	{
		GameObject jumpObj = new GameObject("jump");
		jumpObj.transform.parent = s.camera.transform;
		jumpObj.AddComponent<CircleCollider2D>();
		var jump = jumpObj.AddComponent<ControlJumpScript>();
		jump.character = s.control;
		var pair = new controlButton[2];
		for (int i = 0; i < 2; i++)
		{
			// Index 0 becomes the left button and index 1 the right; isRight on the next lines
			// follows the same index.
			var b = new GameObject(i == 0 ? "left" : "right");
			b.transform.parent = s.camera.transform;
			b.AddComponent<BoxCollider2D>();
			pair[i] = b.AddComponent<controlButton>();
			pair[i].isRight = i == 1;
			pair[i].character = s.control;
			pair[i].jump = jump;
		}
		pair[0].other = pair[1];
		pair[1].other = pair[0];
		Host.Frame();
		return (pair[0], pair[1], jump);
	}

	/// <summary>
	/// Each call passes exactly one stationary touch. A later Hold(left) after Hold(right) is
	/// therefore expected to turn the hero around, and Host.Touches() with no arguments releases
	/// everything.
	/// </summary>
	static void Hold(Component button) => Host.Touches(new Touch(OnScreen(button.gameObject), TouchPhase.Stationary));

	[Fact]
	public void HeldButtonsWalkTheHeroAndReleasedOnesStandHim()
	{
		var s = new Stage();
		var (left, right, jump) = Buttons(s);
		// camW is five times the camera aspect, and the button layout is checked against it. For
		// example, with aspect 1.6, camW is 8, so left is expected at x -6.4, right at -5.2 and
		// jump at 6.4, all at y -3.75.
		float camW = 5 * Camera.main.aspect;
		Assert.Equal(new Vector3(-4 * camW / 5, -3.75f, 10), left.transform.localPosition);
		Assert.Equal(new Vector3(-4 * camW / 5 + 1.2f, -3.75f, 10), right.transform.localPosition);
		// The right button is expected to be the left one mirrored on x.
		Assert.Equal(new Vector3(-1, 1, 1), right.transform.localScale);
		Assert.Equal(new Vector3(4 * camW / 5, -3.75f, 10), jump.transform.localPosition);

		Hold(right);
		Host.Run(1);
		// After one second of holding right, the walk speed is expected to have settled between
		// 2.25 and 2.56, and the hero faces right with scale x 1.
		Assert.InRange(s.hero.rigidbody2D.velocity.x, 2.25f, 2.56f);
		Assert.True(s.hero.transform.position.x > 1.5f);
		Assert.Equal(1, s.hero.transform.localScale.x);
		Hold(left);
		Host.Run(1);
		Assert.True(s.hero.rigidbody2D.velocity.x < 0);
		Assert.Equal(-1, s.hero.transform.localScale.x);
		Host.Touches();
		// A tenth of a second after every touch is lifted, move is back to 0, the state is Stand
		// and horizontal velocity is exactly 0.
		Host.Run(0.1f);
		Assert.Equal((0f, MainCharControl.Move.Stand), (s.control.move, s.control.moveState));
		Assert.Equal(0, s.hero.rigidbody2D.velocity.x);
	}

	[Fact]
	public void ASwipeLetGoInTheAirLeavesNoDragForTheNextPress()
	{
		var s = new Stage();
		// With button control off, the mouse acts as a swipe. The press starts on the ground, the
		// feet leave the ground while it is held, and the release happens in the air.
		s.control.isControlButton = false;
		Vector3 centre = Camera.main.WorldToScreenPoint(Vector3.zero);
		Host.Mouse(centre, true);
		Host.Frame();
		Host.Trigger(s.feet, s.ground, "Exit");
		Host.Mouse(centre, false);
		Host.Frame();
		Host.Trigger(s.feet, s.ground);
		// After landing, a fresh press 2 units to the right must give no move order held over from
		// the earlier swipe.
		Host.Mouse(Camera.main.WorldToScreenPoint(new Vector3(2, 0, 0)), true);
		Host.Frame();
		Assert.Equal(MainCharControl.MoveOrder.None, s.control.curOrder);
	}

	[Fact]
	public void TheJumpButtonJumpsOnlyFromTheGround()
	{
		var s = new Stage();
		var (_, right, jump) = Buttons(s);
		Vector2 elsewhere = new Vector2(Screen.width / 2, Screen.height / 2);
		// Jump and right are held together, and the third touch at screen centre lies on neither
		// button.
		Host.Touches(new Touch(OnScreen(jump.gameObject), TouchPhase.Stationary), new Touch(OnScreen(right.gameObject), TouchPhase.Stationary), new Touch(elsewhere, TouchPhase.Stationary));
		Host.Run(0.04f);
		Assert.True(s.hero.rigidbody2D.velocity.y > 0 && s.hero.rigidbody2D.velocity.x > 0);
		Host.Trigger(s.feet, s.ground, "Exit");
		Host.Run(0.2f);
		Assert.True(s.control.isJump);
		Assert.True(s.control.onAir);
		// In the air, with jump still held, vertical velocity is expected to stay exactly the same
		// across the next 0.2 s.
		float vy = s.hero.rigidbody2D.velocity.y;
		Host.Run(0.2f);
		Assert.Equal(vy, s.hero.rigidbody2D.velocity.y);
		Host.Touches();
		// Landing with no touches clears isJump and marks the ground collider as grounded.
		Host.Trigger(s.feet, s.ground);
		Assert.False(s.control.isJump);
		Assert.True(s.control.groundCollider.grounded);
	}

	[Fact]
	public void OnlyGroundLayersGroundTheHeroAndInTheAirButtonsGiveNoForce()
	{
		var s = new Stage();
		var (_, right, _) = Buttons(s);
		Host.Trigger(s.feet, s.ground, "Exit");
		// After leaving the ground, the feet touch a plain object made by Stage.Thing with no
		// layer set, and that contact must not count as ground.
		Host.Trigger(s.feet, Stage.Thing("wall", 0, 0));
		Host.Frame();
		Assert.False(s.control.grounded);
		Hold(right);
		Host.Run(0.5f);
		// The button still sets move to 1, but the hero gets no horizontal velocity while off the
		// ground.
		Assert.Equal(1, s.control.move);
		Assert.Equal(0, s.hero.rigidbody2D.velocity.x);
	}

	[Fact]
	public void DeathAndDeactivationStopTheHeroUntilControlComesBack()
	{
		var s = new Stage();
		var (_, right, _) = Buttons(s);
		Hold(right);
		Host.Run(0.5f);
		Host.Touches();
		Host.Frame();
		// deActive zeroes velocity at once. The right touch held at the next step is then ignored
		// until resetControl.
		s.control.deActive();
		Assert.Equal(Vector2.zero, s.hero.rigidbody2D.velocity);
		Hold(right);
		Host.Run(0.5f);
		Assert.Equal(Vector2.zero, s.hero.rigidbody2D.velocity);
		// The right touch from the previous Hold is still down, so after resetControl the hero
		// walks right again without a new press.
		s.control.resetControl();
		Host.Run(0.5f);
		Assert.True(s.hero.rigidbody2D.velocity.x > 0);
		// The setIsDead message clears move, isJump and moveState at once, and move stays 0 for
		// the next half second even though right is still held.
		s.hero.SendMessage("setIsDead", true);
		Assert.Equal((0f, false, MainCharControl.Move.Stand), (s.control.move, s.control.isJump, s.control.moveState));
		Host.Run(0.5f);
		Assert.Equal(0, s.control.move);
	}

	[Fact]
	public void PushChecksMakeThePushColliderSolidAndAMovingGroundCarriesTheHero()
	{
		// The stage is built unwoken so that the push checks, layer masks and push collider are
		// all in place before s.Wake().
		var s = new Stage(wake: false);
		GameObject check = new GameObject("push check");
		check.transform.parent = s.hero.transform;
		check.transform.localPosition = Vector3.zero;
		s.control.pushChecks = new[] { check.transform };
		// 1 << 9 is 512, which selects layer 9 as pushable; 1 << 10 is 1024, which selects layer
		// 10 as not pushable. The box is moved between those two layers below.
		s.control.whatCanPush = 1 << 9;
		s.control.whatCantPush = 1 << 10;
		s.control.pushCollider = Stage.Thing("PushCollider", 0.6f, 0, false);
		s.control.pushCollider.collider2D.isTrigger = true;
		s.Wake();
		GameObject box = Stage.Thing("box", 0.9f, 0);
		box.layer = 9;
		s.control.setMoveRight();
		Host.Frame();
		Assert.True(s.control.isPush);
		Assert.False(s.control.pushCollider.collider2D.isTrigger);
		box.layer = 10;
		s.control.setMoveRight();
		Host.Frame();
		Assert.Equal((false, true), (s.control.isPush, s.control.isCantPush));
		// Once the box is gone and the run stops, the push collider is expected to be a trigger
		// again.
		Object.Destroy(box);
		s.control.stopRun();
		Host.Frame();
		Assert.True(s.control.pushCollider.collider2D.isTrigger);

		GameObject lift = Stage.Thing("lift", 0, -1);
		lift.AddComponent<MoveGroundScript>();
		lift.rigidbody2D.velocity = new Vector2(1, 0);
		// While the hero touches the lift, he is parented to it and takes its x velocity of 1.
		// Leaving the lift unparents him.
		s.control.moveGround = lift.rigidbody2D;
		Host.Collide(s.hero, lift);
		Assert.Same(lift.transform, s.hero.transform.parent);
		Host.Frame();
		Assert.Equal(1, s.hero.rigidbody2D.velocity.x);
		Host.Collide(s.hero, lift, "Exit");
		Assert.Null(s.hero.transform.parent);
	}

	[Fact]
	public void BttCheckAndOnStepPassOnWhatTheHeroMeets()
	{
		var s = new Stage();
		GameObject check = new GameObject("BttCheck");
		check.AddComponent<BttCheck>();
		GameObject button = Stage.Thing("button", 0, 0, true, true);
		button.tag = "button";
		var move = button.AddComponent<C4S1OpenGate>();
		move.targetHide = new Vector3(0, -1, 0);
		GameObject gate = Stage.Thing("gate", 5, 0);
		gate.AddComponent<C4S1OpenGate>().targetHide = new Vector3(5, -3, 0);
		Host.Frame();
		// Entering the tagged button hides both C4S1OpenGate objects, and exiting shows the
		// button's own one again.
		Host.Trigger(check, button);
		Assert.False(move.isShow);
		Assert.False(gate.GetComponent<C4S1OpenGate>().isShow);
		Host.Trigger(check, button, "Exit");
		Assert.True(move.isShow);
		GameObject fall = Stage.Thing("FallGround", 0, 0, false);
		var fallGround = fall.AddComponent<FallGround>();
		// An empty grs array and a sound object are the only setup FallGround gets here. Half a
		// second after the check touches it, its collider is expected to be a trigger.
		fallGround.grs = new GameObject[0];
		fallGround.playSound = new GameObject("sound");
		fallGround.playSound.AddComponent<AudioSource>();
		fallGround.playSound.AddComponent<playSoundScript>();
		Host.Frame();
		Host.Trigger(check, fall);
		Host.Run(0.5f);
		Assert.True(fall.collider2D.isTrigger);

		GameObject dust = Host.Prefab("dust");
		dust.AddComponent<ParticleSystem>();
		GameObject stepper = new GameObject("step");
		var step = stepper.AddComponent<OnStep>();
		step.dustPreb = dust;
		step.spawnPos = s.hero;
		Host.Frame();
		// The step object leaving the ground is expected to spawn a dust clone whose particle
		// system is playing.
		Host.Trigger(stepper, s.ground, "Exit");
		GameObject puff = GameObject.Find("dust(Clone)");
		Assert.True(puff.particleSystem.IsAlive());
	}

	[Fact]
	public void ThePauseButtonFreezesTheHeroAndGivesControlBack()
	{
		var s = new Stage();
		// Both GUI coordinates come from the screen width only. For example, width 1500 gives size
		// 100, menuX 165 and y 65.
		float size = Screen.width / 15f, menuX = Screen.width / 100f + size + size / 2, y = Screen.width / 100f + size / 2;
		Stage.ClickGui(menuX, y);
		Assert.True(s.menu.menu.activeSelf);
		Assert.False(s.control.isActive);
		Stage.ClickGui(menuX, y);
		Assert.False(s.menu.menu.activeSelf);
		Assert.True(s.control.isActive);

		// In the air, the pause click is expected not to open the menu.
		Host.Trigger(s.feet, s.ground, "Exit");
		Host.Frame();
		Stage.ClickGui(menuX, y);
		Assert.False(s.menu.menu.activeSelf);
	}

	[Fact]
	public void TheGiveUpButtonKillsTheHeroAndRestartClearsIt()
	{
		var s = new Stage();
		// The hero touches a checkpoint first, so the give-up button has somewhere to restart him.
		Host.Trigger(s.hero, s.Checkpoint(0, 0).gameObject);
		float size = Screen.width / 15f, at = Screen.width / 100f + size / 2;
		float menuX = at + size;
		Stage.ClickGui(menuX, at);
		// With the menu open, the give-up click leaves the hero alive. It kills him only once the
		// menu is closed again.
		Stage.ClickGui(at, at);
		Assert.False(s.character.isDie);
		Stage.ClickGui(menuX, at);
		Stage.ClickGui(at, at);
		Assert.True(s.character.isDie);
		// A click while dead, followed by 3 seconds, brings the hero back, and the next click
		// kills him again.
		Stage.ClickGui(at, at);
		Host.Run(3);
		Assert.False(s.character.isDie);
		Stage.ClickGui(at, at);
		Assert.True(s.character.isDie);
	}
}
