/*
 * These tests build small puzzles around a Stage that the constructor creates; xUnit makes a new
 * class instance for each test, so every test starts with its own hero, feet, control and menu.
 * The usual way to press a switch is Land, which puts the hero above the switch and sends a
 * collision. Other switches are driven by SendMessage with buttonIn or buttonOut, by triggers, or
 * by collisions from named objects. The asserts read isShow, isActive, isKinematic, animator
 * flags, rigidbody velocities and the count of clips in audio.played.
 */
using UnityEngine;
using Xunit;

/// <summary>Switches, gates and keys; lifts, teleports and magnets.</summary>
public class PuzzleTests : SceneTest
{
	/// <summary>
	/// The stage is rebuilt for every test, since the constructor runs once per test.
	/// </summary>
	readonly Stage s;

	public PuzzleTests() => s = new Stage();

	/// <summary>The hero lands on a switch from above.</summary>
	void Land(ButtonScript b)
	{
		// Every switch pressed this way gets the stage's feet as aboveCheck. The hero is placed 2
		// units above the switch, so a switch at (1,5) puts him at (1,7).
		b.aboveCheck = s.feet;
		s.hero.transform.position = b.transform.position + new Vector3(0, 2, 0);
		Host.Collide(s.hero, b.gameObject);
	}

	[Fact]
	public void SwitchesPressedFromAboveShrinkAndActOnTheirPartners()
	{
		// The buc switch starts disabled and buc3 starts with scale y 0.
		var gai = Thing<gaiScript>("gai", 9, 0, null, true, false);
		var buc = Thing<bucScript>("buc.", 1, 0, b => b.minScale = 0.2f);
		var buc2 = Thing<buc2Script>("buc2", 2, 0);
		var buc3 = Thing<buc3Script>("buc. 3", 3, 0);
		Host.Frame();
		Assert.Equal((false, 0f), (buc.isEnable, buc3.transform.localScale.y));
		buc.aboveCheck = s.feet;
		// At y 0.6 over buc, the collision only shows buc. It is Land on buc2 that enables buc and
		// drops gai to y -5.
		s.hero.transform.position = new Vector3(1, 0.6f, 0);
		Host.Collide(s.hero, buc.gameObject);
		Assert.True(buc.isShow);
		Land(buc2);
		Assert.True(buc.isEnable);
		Assert.Equal(-5f, gai.transform.position.y, 3);
		// Pressing buc hides it. Over 10 s it shrinks to its minScale of 0.2 while buc3 grows to
		// full height. Landing on buc3 then brings buc back to scale 1.
		Land(buc);
		Assert.False(buc.isShow);
		Host.Run(10);
		Assert.InRange(buc.transform.localScale.y, 0.2f, 0.21f);
		Assert.True(buc3.isShow);
		Assert.InRange(buc3.transform.localScale.y, 0.99f, 1f);
		Land(buc3);
		Host.Run(10);
		Assert.True(buc.isShow);
		Assert.InRange(buc.transform.localScale.y, 0.99f, 1f);

		// The three cot switches toggle in a pattern. cot1 shows only cot2, cot2 shows cot1 and
		// cot3, and cot3 returns to showing only cot2.
		var cots = new ButtonScript[] { Thing<cot1>("cot1", 0, 5), Thing<cot2>("cot2", 2, 5), Thing<cot3>("cot3", 4, 5) };
		Host.Frame();
		Land(cots[0]);
		Assert.Equal((false, true, false), (cots[0].isShow, cots[1].isShow, cots[2].isShow));
		Land(cots[1]);
		Assert.Equal((true, false, true), (cots[0].isShow, cots[1].isShow, cots[2].isShow));
		Land(cots[2]);
		Assert.Equal((false, true, false), (cots[0].isShow, cots[1].isShow, cots[2].isShow));
	}

	[Fact]
	public void TheGroundCoverWeakensTheJumpAndStopsTheWheelWhileItsSwitchesTakeTurns()
	{
		GameObject piece = Stage.Thing("triangle", 3, 0);
		piece.tag = "moveObject";
		var wheel = Thing<ball_hutStage3Script>("wheel", 5, 0, w => { w.tamgiac = piece; w.speed = 10; });
		// player is pointed at the cover's own audio source, whose played list is counted at the
		// end.
		var cover = Thing<GroundChe>("ground_che", 0, -1, g => { g.control = s.control; g.ball = wheel; g.player = g.audio; });
		var a = Thing<ctA>("cong_tacA", 1, 0);
		var b = Thing<ctB>("cong_tacB", 2, 0);
		Host.Frame();
		// jumpForce starts at 28. A Stay trigger between the tagged triangle and the wheel gives
		// the triangle an x velocity of 0.4.
		Assert.Equal(28f, s.control.jumpForce, 3);
		Host.Trigger(piece, wheel.gameObject, "Stay");
		Assert.Equal(0.4f, piece.rigidbody2D.velocity.x, 3);
		// Switch A hides itself, shows B and keeps the cover hidden, and raises jumpForce to 35.
		// Switch B reverses this, shows the cover, drops jumpForce back to 28 and stops the wheel.
		Land(a);
		Assert.Equal((false, true, false), (a.isShow, b.isShow, cover.isShow));
		Assert.Equal(35f, s.control.jumpForce, 3);
		Land(b);
		Assert.Equal((true, false, true), (a.isShow, b.isShow, cover.isShow));
		Assert.Equal(28f, s.control.jumpForce, 3);
		Assert.False(wheel.isActive);
		Host.Trigger(piece, wheel.gameObject, "Stay");
		// With the wheel inactive, a Stay trigger still gives the triangle 0.4.
		Assert.Equal(0.4f, piece.rigidbody2D.velocity.x, 3);
		Assert.Equal(2, cover.audio.played.Count);
	}

	[Fact]
	public void TheBombSwitchBlowsUpWhatTheAreaMarkedAndTheBombComesBackOnReset()
	{
		GameObject blast = Host.Prefab("blast");
		// The blast tag is how the explosion clones are counted below.
		blast.tag = "blast";
		GameObject diamond = Stage.Thing("diamond", 6, 0), gate = Stage.Thing("gate", 7, 0);
		diamond.AddComponent<kimcuongScript>().partical = blast;
		gate.AddComponent<gateScene3Script>().partical = blast;
		var bomb = Thing<bomScript>("bomb", 6, 1, b => { b.partical = blast; b.diamond = diamond; b.gate = gate; b.character = s.hero; b.soundSrc = b.audio; });
		var area = Thing<bomAreaScript>("area", 6, 1, a => a.bom = bomb);
		var button = Thing<congtacBomScript>("bomb switch", 3, 0, c => c.bom = bomb.gameObject);
		Host.Frame();
		// The diamond, gate and hero enter the area, then the gate leaves. Only the diamond and
		// the hero are left marked when the bomb goes off.
		foreach (GameObject g in new[] { diamond, gate, s.hero }) Host.Trigger(g, area.gameObject);
		Host.Trigger(gate, area.gameObject, "Exit");
		Land(button);
		// The bomb and the diamond are gone, the gate stands and the hero is dead, with two sounds
		// played and two blast clones made.
		Assert.False(bomb.gameObject.activeSelf || diamond.activeSelf);
		Assert.True(gate.activeSelf && s.character.isDie);
		Assert.Equal(2, bomb.audio.played.Count);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("blast").Length);
		Host.Run(2.1f);
		// By 2.1 s, one of the two blast clones has gone.
		Assert.Single(GameObject.FindGameObjectsWithTag("blast"));
		bomb.transform.position = Vector3.zero;
		// reset restores the bomb's start position (6,1,0) even after it was moved to the origin.
		bomb.reset();
		Assert.True(bomb.gameObject.activeSelf);
		Assert.Equal(new Vector3(6, 1, 0), bomb.transform.position);
		s.character.isDie = false;
		// After reset, an explosion with no new area entries leaves the hero alive.
		bomb.SendMessage("explosion");
		Assert.False(s.character.isDie);
	}

	[Fact]
	public void TheClockSlowsTheGateWhichOpensAndClosesItself()
	{
		GameObject gateB = Stage.Thing("gate_b", 0, 0), kim = new GameObject("kim");
		kim.AddComponent<Animator>();
		var gate = Thing<C4S1Gate>("gate", 0, 3, g => { g.targetShow = new Vector3(0, 3, 0); g.targetHide = new Vector3(0, 1, 0); g.normalSpeed = g.moveSpeed = 2; g.slowSpeed = 0.5f; g.source = g.audio; });
		var clock = Thing<C4S1Clock>("clock", 4, 3, c => { c.targetShow = new Vector3(4, 3, 0); c.targetHide = new Vector3(4, 2, 0); c.moveSpeed = 2; c.kim = kim; c.gate = gate.gameObject; });
		var opener = Thing<C4S1OpenGate>("opener", 6, 3, o => { o.targetShow = new Vector3(6, 3, 0); o.targetHide = new Vector3(6, 2, 0); o.moveSpeed = 2; });
		Host.Frame();
		// buttonIn turns on slow time, plays the clock's audio, sets the hand's triggerSlow flag
		// and drops the gate to its slowSpeed of 0.5.
		clock.SendMessage("buttonIn");
		Assert.True(clock.isSlowTime && clock.audio.isPlaying && kim.GetComponent<Animator>().GetBool("triggerSlow"));
		Assert.Equal(0.5f, gate.moveSpeed);
		clock.SendMessage("buttonOut");
		// After buttonOut and 3.1 s, slow time and the audio have stopped, the gate is back to
		// speed 2 and the clock is shown.
		Host.Run(3.1f);
		Assert.False(clock.isSlowTime || clock.audio.isPlaying);
		Assert.Equal(2f, gate.moveSpeed);
		Assert.True(clock.isShow);

		// The opener hides itself and the gate, and gate_b's collider becomes a trigger.
		opener.SendMessage("buttonIn");
		Assert.False(opener.isShow || gate.isShow);
		Assert.True(gateB.collider2D.isTrigger);
		// The gate shows itself again by 1.6 s. By 3.6 s gate_b is solid, the gate has played two
		// clips and sits near y 3, its targetShow.
		Host.Run(1.6f);
		Assert.True(gate.isShow);
		Host.Run(2);
		Assert.False(gateB.collider2D.isTrigger);
		Assert.Equal(2, gate.audio.played.Count);
		Assert.InRange(gate.transform.localPosition.y, 3f, 3.1f);
		opener.SendMessage("buttonOut");
		Assert.True(opener.isShow);
	}

	[Fact]
	public void PushingTheKeyBoxHidesTheOthersAndSlidesItsKeyOutThenTheKeysWorkTheLock()
	{
		var boxes = new S4C3Box[4];
		for (int i = 0; i < 4; i++)
		{
			// There are four boxes at x 1, 3, 5 and 7, each with a plate just below it.
			boxes[i] = Thing<S4C3Box>("box " + i, i * 2 + 1, 1, b => { b.gameObject.AddComponent<Animator>(); b.source = b.audio; b.moveSpeed = 3; });
			boxes[i].box = Thing<ct_boxScript>("plate " + i, i * 2 + 1, 0, p => p.box = boxes[i], false);
		}
		// Each box gets the other three as otherBoxs.
		foreach (S4C3Box b in boxes) b.otherBoxs = System.Array.FindAll(boxes, o => o != b);
		S4C3Key white = Thing<S4C3Key>("w_key", 0, 5, k => k.moveSpeed = 3), black = Thing<S4C3Key>("b_key", 0, 6, k => k.moveSpeed = 3);
		var random = Thing<S4C3RandomBox>("random", 0, 0, r => { r.boxs = boxes; r.keyW = white; r.keyB = black; }, false);
		Host.Frame();
		// The random setup puts the black key two places after the white one, wrapping mod 4, and
		// makes exactly two key boxes. For example, w = 3 puts black at index 1 and makes plain
		// index 0.
		int w = System.Array.FindIndex(boxes, b => b.key == white);
		Assert.Same(black, boxes[(w + 2) % 4].key);
		Assert.Equal(2, System.Array.FindAll(boxes, b => b.type == S4C3Box.BoxType.Key).Length);
		int plain = (w + 1) % 4;
		GameObject push = Stage.Thing("PushCollider", 0, 0, false);
		// Pushing a plain box's plate starts its isPush animation but leaves the key box at full
		// scale. Pushing the white key's plate then shrinks the others to zero.
		Host.Trigger(push, boxes[plain].box.gameObject);
		Assert.True(boxes[plain].anim.GetBool("isPush"));
		Assert.Equal(Vector3.one, boxes[w].transform.localScale);
		Host.Trigger(push, boxes[w].box.gameObject);
		Assert.Equal(Vector3.zero, boxes[plain].transform.localScale);
		Host.Run(5);
		// Five seconds later, the white key has slid out 3 to 3.1 units right of its box, and both
		// bodies are dynamic.
		Assert.InRange(white.transform.position.x - boxes[w].transform.position.x, 3f, 3.1f);
		Assert.False(white.rigidbody2D.isKinematic || boxes[w].rigidbody2D.isKinematic);
		// The four kinds of reset together bring back kinematic bodies and full-size boxes.
		random.reset();
		foreach (S4C3Box b in boxes) b.reset();
		white.reset();
		Assert.True(white.rigidbody2D.isKinematic && boxes[w].rigidbody2D.isKinematic);
		Assert.Equal(Vector3.one, boxes[plain].transform.localScale);

		GameObject skullObj = Stage.Thing("skull", 0, 0), repeat = new GameObject("repeat");
		skullObj.AddComponent<Animator>();
		var skull = skullObj.AddComponent<S4C3Skull>();
		var lockObj = Thing<S4C3Lock>("lock", 0, 0, l => { l.gameObject.AddComponent<Animator>(); l.skull = skull; l.repeat = repeat; l.character = s.character; }, false);
		skull.boneLock = lockObj;
		Host.Frame();
		// The white key hitting the lock hides the key and the repeat object and sets the skull's
		// isKill flag.
		Host.Collide(white.gameObject, lockObj.gameObject);
		Assert.False(white.gameObject.activeSelf || repeat.activeSelf);
		Assert.True(skullObj.GetComponent<Animator>().GetBool("isKill"));
		// The skull meeting box 0 and then the hero stops its animator, makes box 0 kinematic and
		// activates the lock, and touching the lock then kills the hero.
		Host.Collide(skullObj, boxes[0].gameObject);
		Host.Collide(skullObj, s.hero);
		Assert.Equal(0f, skullObj.GetComponent<Animator>().speed);
		Assert.True(boxes[0].rigidbody2D.isKinematic && lockObj.GetComponent<Animator>().GetBool("active"));
		Host.Collide(s.hero, lockObj.gameObject);
		Assert.True(s.character.isDie);
		// After both resets, the repeat object is back, the animator speed is 1 and both flags are
		// cleared. The black key can then activate the lock again.
		lockObj.reset();
		skull.reset();
		Assert.True(repeat.activeSelf);
		Assert.Equal((1f, false, false), (skullObj.GetComponent<Animator>().speed, skullObj.GetComponent<Animator>().GetBool("isKill"), lockObj.GetComponent<Animator>().GetBool("active")));
		Host.Collide(black.gameObject, lockObj.gameObject);
		Assert.True(lockObj.GetComponent<Animator>().GetBool("active"));
	}

	[Fact]
	public void KeysAndPlatesRaiseWhatTheyAreLinkedTo()
	{
		Animator Anim(string name) => new GameObject(name).AddComponent<Animator>();
		var linked = Anim("linked");
		var key1 = Thing<Key1Script>("key1", 0, 0, k => k.anim = linked);
		var key2 = Thing<Key2Script>("key2", 0, 0, k => { k.gameObject.AddComponent<Animator>(); k.anim = Anim("linked 2"); });
		var bars = new[] { Anim("bar 1"), Anim("bar 2"), Anim("bar 3"), Anim("bar 4") };
		var gate = Thing<GateScript>("gate", 0, 0, g => { g.anim1 = bars[0]; g.anim2 = bars[1]; g.anim3 = bars[2]; g.anim4 = bars[3]; });
		var switchObj = Thing<CongTacControl>("switch", 0, 0, c => { c.gameObject.AddComponent<Animator>(); c.anim_baysap = Anim("trap"); });
		Host.Frame();
		// A box entering key1 sets up on its linked animator.
		Host.Trigger(Stage.Thing("box", 0, 0), key1.gameObject);
		Assert.True(linked.GetBool("up"));
		// The white key sets up on key2's linked animator and down on its own. At the gate it
		// fires only bars 3 and 4, and the black key fires bars 1 and 2.
		Host.Collide(Stage.Thing("key_white", 0, 0), key2.gameObject);
		Assert.True(key2.anim.GetBool("up") && key2.GetComponent<Animator>().GetBool("down"));
		Host.Collide(GameObject.Find("key_white"), gate.gameObject);
		Assert.Equal((false, false, true, true), (bars[0].GetBool("fire"), bars[1].GetBool("fire"), bars[2].GetBool("fire"), bars[3].GetBool("fire")));
		Host.Collide(Stage.Thing("key_black", 0, 0), gate.gameObject);
		Assert.True(bars[0].GetBool("fire") && bars[1].GetBool("fire"));
		Host.Collide(Stage.Thing("head", 0, 0), switchObj.gameObject);
		Assert.True(switchObj.GetComponent<Animator>().GetBool("turnOn") && switchObj.anim_baysap.GetBool("off"));

		var falling = Thing<gateScript>("falling gate", 0, 5, null, true, false);
		Host.Frame();
		// A collisionpoint trigger makes the falling gate kinematic. reset makes it dynamic again
		// at its start position (0,5,0).
		Host.Trigger(Stage.Thing("collisionpoint", 0, 0, false), falling.gameObject);
		Assert.True(falling.rigidbody2D.isKinematic);
		falling.transform.position = Vector3.zero;
		falling.reset();
		Assert.False(falling.rigidbody2D.isKinematic);
		Assert.Equal(new Vector3(0, 5, 0), falling.transform.position);
	}

	[Fact]
	public void LiftsCarryTheHeroAndGiveControlBack()
	{
		GameObject step1 = Stage.Thing("step", 0, 0, true, true), step2 = Stage.Thing("step 2", 0, 0, true, true), step3 = Stage.Thing("step 3", 0, 0, true, true);
		var rise = Thing<cauthangStage3Script>("rise", 1, 0, c => { c.character = s.hero; c.cauthang = step1; }, false);
		var rise2 = Thing<cauthang2Stage3Script>("rise 2", 2, 0, c => { c.character = s.hero; c.cauthang = step2; }, false);
		var down = Thing<cauthangs4c1Script>("down", 3, 0, c => { c.character = s.control; c.cauthang = step3; }, false);
		Host.Frame();
		// The first rise leaves control active, and the second takes it away. Both steps rise at
		// velocity 1.
		Host.Trigger(s.hero, rise.gameObject);
		Assert.True(s.control.isActive);
		Host.Trigger(s.hero, rise2.gameObject);
		Assert.False(s.control.isActive);
		Assert.Equal((1f, 1f), (step1.rigidbody2D.velocity.y, step2.rigidbody2D.velocity.y));
		rise2.reset();
		Assert.Equal(Vector2.zero, step2.rigidbody2D.velocity);
		s.control.resetControl();
		// Going down moves step 3 at -1.5 with control off and audio playing. A ground trigger
		// stops it and gives control and silence back.
		Host.Trigger(s.hero, down.gameObject);
		Assert.Equal((-1.5f, false, true), (step3.rigidbody2D.velocity.y, s.control.isActive, down.audio.isPlaying));
		Host.Trigger(Stage.Thing("ground", 0, 0, false), down.gameObject);
		Assert.Equal((0f, true, false), (step3.rigidbody2D.velocity.y, s.control.isActive, down.audio.isPlaying));

		GameObject top = Stage.Thing("top", 0, 3, false), marker = Stage.Thing("marker", 0, 0, false);
		var lift = Thing<thangmayScene5Script>("lift", 0, 0, l => { l.ground = top; l.pos = marker; l.camera = s.follow; l.character = s.control; });
		marker.transform.parent = lift.transform;
		// For the first 1.9 s the lift stays still and control is off.
		Host.Run(1.9f);
		Assert.Equal(Vector2.zero, lift.rigidbody2D.velocity);
		Assert.False(s.control.isActive);
		Host.Run(0.2f);
		lift.rigidbody2D.isKinematic = false;
		// Once the lift is made dynamic, 1.1 s later it is at rest, control is back and the camera
		// follows x only. reset takes control away, follows x and y again and puts the lift at the
		// origin.
		Host.Run(1.1f);
		Assert.Equal((Vector2.zero, true, FollowScript.FollowAxis.X), (lift.rigidbody2D.velocity, s.control.isActive, s.follow.followAxis));
		lift.reset();
		Assert.Equal((false, FollowScript.FollowAxis.XY, Vector3.zero), (s.control.isActive, s.follow.followAxis, lift.transform.position));

		GameObject thang2 = Stage.Thing("thang2", 20, 2, false);
		var thang = Thing<thangScript>("thang", 0, 0, t => t.thang2 = thang2, true, false);
		Host.Collide(s.hero, thang.gameObject);
		// After the hero boards, the lift moves right at 3 by 3 s, up at 3 half a second later,
		// and stops near x 16.6 after 3 s more.
		Host.Run(3);
		Assert.Equal(new Vector2(3, 0), thang.rigidbody2D.velocity);
		Host.Run(0.5f);
		Assert.Equal(new Vector2(0, 3), thang.rigidbody2D.velocity);
		Host.Run(3);
		Assert.Equal(Vector2.zero, thang.rigidbody2D.velocity);
		Assert.InRange(thang.transform.position.x, 16.5f, 16.7f);

		var cart = Thing<CartScript>("cart", 0, 0, null, true, false);
		// The cart's audio plays at speed 1 and stops at 0.1.
		cart.rigidbody2D.velocity = new Vector2(1, 0);
		Host.Frame();
		Assert.True(cart.audio.isPlaying);
		cart.rigidbody2D.velocity = new Vector2(0.1f, 0);
		Host.Frame();
		Assert.False(cart.audio.isPlaying);
	}

	[Fact]
	public void TeleportsCatchThePieceAndSendItOn()
	{
		GameObject tele2 = Stage.Thing("tele2", 10, 5), tele4 = Stage.Thing("tele4", -10, -5);
		var cuc = Thing<cuc1Script>("cuc1", 0.5f, 0, c => c.gameObject.AddComponent<Animator>(), true, false);
		var tele1 = Thing<Tele1Script>("tele1", 0, 0, t => { t.cuc1 = cuc; t.tele2 = tele2; t.player = t.audio; });
		Host.Frame();
		Assert.False(cuc.GetComponent<Animator>().enabled);
		// Entering tele1 removes the piece's gravity, and on the next frame the piece moves left.
		Host.Trigger(cuc.gameObject, tele1.gameObject);
		Assert.Equal(0, cuc.rigidbody2D.gravityScale);
		Host.Frame();
		Assert.True(cuc.rigidbody2D.velocity.x < 0);
		Host.Run(1);
		Assert.Equal(Vector2.zero, cuc.rigidbody2D.velocity);
		// After 1 s the piece is still and its animator is on with the thu nho flag set.
		Assert.True(cuc.GetComponent<Animator>().enabled && cuc.GetComponent<Animator>().GetBool("thu nho"));
		// gotele moves the piece onto tele2 at (10,5) and restores gravity scale 1. The animator
		// is off again 1.1 s later.
		cuc.SendMessage("gotele");
		Assert.Equal((10f, 5f, 1f), (cuc.transform.position.x, cuc.transform.position.y, cuc.rigidbody2D.gravityScale));
		Host.Run(1.1f);
		Assert.False(cuc.GetComponent<Animator>().enabled);
		var back = Thing<Tele2Script>("back", 10, 5, t => { t.cuc1 = cuc.gameObject; t.tele1 = tele1.gameObject; }, true);
		// The return teleport puts the piece at x -2.5, and reset brings it back to (0.5,0,0).
		Host.Trigger(cuc.gameObject, back.gameObject);
		Assert.Equal(-2.5f, cuc.transform.position.x);
		cuc.reset();
		Assert.Equal(new Vector3(0.5f, 0, 0), cuc.transform.position);

		var tele3 = Thing<Tele3Script>("tele3", 0, 0, t => t.tele4 = tele4);
		GameObject tron = Stage.Thing("tron", 1, 1), other = Stage.Thing("other", 1, 1);
		Host.Trigger(tron, tele3.gameObject);
		Host.Trigger(other, tele3.gameObject);
		// tele3 sends only the object named tron to tele4's (-10,-5,0). The object named other
		// stays at (1,1,0).
		Assert.Equal((new Vector3(-10, -5, 0), new Vector3(1, 1, 0)), (tron.transform.position, other.transform.position));
	}

	[Fact]
	public void MagnetsPullPiecesInMatchTheirShapeAndThrowWrongOnesOff()
	{
		// The named points and the return object are created before any hole or piece.
		Stage.Thing("MagnetPoint1", 0, 0, false);
		Stage.Thing("MagnetPoint2", 2, 2, false);
		Stage.Thing("returnObject", 5, 0, false);
		ball_hut Hole(float x, Shapes shape)
		{
			var h = Thing<ball_hut>("hole", x, 0, b => b.shape = shape, false);
			h.tag = "magnet";
			return h;
		}
		var round = Hole(0, Shapes.tron);
		var square = Hole(10, Shapes.vuong);
		ObjectMagnet Piece(float x, Shapes shape)
		{
			var p = Thing<ObjectMagnet>("piece", x, 1, m => m.shape = shape, true, false);
			p.tag = "moveObject";
			return p;
		}
		var good = Piece(1, Shapes.tron);
		var far = Piece(10.5f, Shapes.tron);
		Host.Frame();
		Host.Frame();
		// After two frames, both round pieces are pulled left. The third frame matches the good
		// one with the round hole.
		Assert.True(good.rigidbody2D.velocity.x < 0 && far.rigidbody2D.velocity.x < 0);
		Host.Frame();
		Assert.True(good.isCorrect && round.isCorrect);
		Host.Run(1.9f);
		// The round piece near the square hole is expected to end back at its start (10.5,1,0) at
		// rest. Up to 20 extra frames are allowed for it to get there.
		for (int i = 0; i < 20 && far.transform.position != new Vector3(10.5f, 1, 0); i++) Host.Frame();
		Assert.Equal(new Vector3(10.5f, 1, 0), far.transform.position);
		Assert.Equal(Vector2.zero, far.rigidbody2D.velocity);

		var wrong = Piece(4.5f, Shapes.vuong);
		var hole = Hole(4, Shapes.tron);
		// A round hole with isKeepOff false next to a square piece turns inactive within about 2.2
		// s and active again 5 s later. Setting isKeepOff true turns it off on the next frame,
		// while the square hole stays active.
		hole.isKeepOff = false;
		Host.Run(0.1f);
		Host.Run(2.1f);
		Assert.False(hole.isActive);
		Host.Run(5);
		Assert.True(hole.isActive);
		hole.isKeepOff = true;
		Host.Frame();
		Assert.False(hole.isActive);
		Assert.True(square.isActive);
	}
}
