/*
 * Builds single traps on a test stage around the hero, then drives them with frames, clock runs,
 * collisions and triggers. The tests check when each trap starts, whether it kills, and what a
 * reset restores. Tagged makes a plain stage object whose tag matches its name, for use as ground
 * or as a sensor. Reset narrows the reset list to one trap before calling reset. The usual order
 * is to build, run one frame so the scripts start, set off the cue, check the kill, then reset and
 * check the starting state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Drop traps and contact hazards, each with its cue, its kill and its reset.</summary>
public class TrapTests : HeroTest
{
	/// <summary>
	/// The tag equals the name; traps in these tests react to tags such as ground, ground2 and
	/// BttCheck.
	/// </summary>
	static GameObject Tagged(string tag, float x = 0, float y = 0)
	{
		GameObject go = Stage.Thing(tag, x, y, false);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Only this trap's object is in resetObjs when reset runs, so traps built earlier in the same
	/// test are left out.
	/// </summary>
	void Reset(Component trap)
	{
		cp.resetObjs = new[] { trap.gameObject };
		cp.reset();
	}

	[Fact]
	public void TheAppleDropsNearTheHeroKillsOnlyWhileFallingAndHidesAfterLanding()
	{
		// The apple at x 3 stays kinematic until the hero moves to x 1.6, 1.4 units away, and then
		// it falls.
		var apple = Thing<appletrap>("apple", 3, 2);
		Host.Frame();
		Assert.True(apple.rigidbody2D.isKinematic);
		s.hero.transform.position = new Vector3(1.6f, 0, 0);
		Host.Frame();
		Assert.False(apple.rigidbody2D.isKinematic);
		Host.Collide(apple.gameObject, s.hero);
		Assert.True(Killed());
		// Touching ground ends the falling phase, so the next contact with the hero must not kill.
		Host.Collide(apple.gameObject, Tagged("ground"));
		Host.Collide(apple.gameObject, s.hero);
		Assert.False(Killed());
		// About a second after landing, the apple hides itself.
		Host.Run(1.1f);
		Assert.False(apple.gameObject.activeSelf);
		Reset(apple);
		Assert.True(apple.gameObject.activeSelf && apple.rigidbody2D.isKinematic && !apple.collider2D.isTrigger);
		Assert.Equal(new Vector3(3, 2, 0), apple.transform.position);
		// Landing and then resetting before the hide delay ends must cancel the hide, so 1.1
		// seconds later the apple is still shown.
		Host.Collide(apple.gameObject, Tagged("ground"));
		Reset(apple);
		Host.Run(1.1f);
		Assert.True(apple.gameObject.activeSelf);
	}

	[Fact]
	public void HangingTrapsFallOnTheirCueKillOnceAndComeBack()
	{
		// Both traps are parented under a shared trap object at (5, 2).
		GameObject parent = Stage.Thing("trap", 5, 2, false);
		Trap1BehaviourScript[] traps = { Thing<Trap1BehaviourScript>("trap 1", 5, 2), Thing<Trap1BehaviourScript>("trap 2", 6, 2) };
		foreach (var t in traps) t.transform.parent = parent.transform;
		Host.Frame();
		Assert.True(traps[0].rigidbody2D.isKinematic);
		// With the hero at x 2.8 the first trap drops. After its first hit its collider becomes a
		// trigger, and the next contact does not kill.
		s.hero.transform.position = new Vector3(2.8f, 0, 0);
		Host.Frame();
		Assert.False(traps[0].rigidbody2D.isKinematic);
		Host.Collide(traps[0].gameObject, s.hero);
		Assert.True(Killed() && traps[0].collider2D.isTrigger);
		Host.Collide(traps[0].gameObject, s.hero);
		Assert.False(Killed());
		GameObject ground = Tagged("ground");
		// Two ground hits leave the second trap sliding left at 3 with a solid collider.
		Host.Collide(traps[1].gameObject, ground);
		Host.Collide(traps[1].gameObject, ground);
		Assert.Equal(-3f, traps[1].rigidbody2D.velocity.x, 3);
		Assert.False(traps[1].collider2D.isTrigger);
		Reset(traps[0]);
		Assert.True(traps[0].rigidbody2D.isKinematic && !traps[0].collider2D.isTrigger);

		// Before its first frame, the lamp gets two joints, a Light, an Animator and a spark
		// object with a particle system. activeTrap then disables both joints and the light so the
		// lamp drops.
		var lamp = Thing<Trap1_Scene2Script>("lamp", 0, 3, l => { l.gameObject.AddComponent<Animator>(); l.gameObject.AddComponent<DistanceJoint2D>();
			l.gameObject.AddComponent<HingeJoint2D>(); l.gameObject.AddComponent<Light>(); l.partical = Stage.Thing("spark", 0, 0, false); l.partical.AddComponent<ParticleSystem>(); l.character = s.hero; });
		Host.Frame();
		lamp.activeTrap();
		Assert.False(lamp.GetComponent<HingeJoint2D>().enabled || lamp.GetComponent<DistanceJoint2D>().enabled || lamp.GetComponent<Light>().enabled);
		Host.Collide(lamp.gameObject, s.hero);
		Assert.True(Killed());
		// Two ground hits play the sound once and start the sparks, and after landing the lamp no
		// longer kills.
		Host.Collide(lamp.gameObject, ground);
		Host.Collide(lamp.gameObject, ground);
		Assert.Single(lamp.audio.played);
		Assert.True(lamp.partical.particleSystem.IsAlive());
		Host.Collide(lamp.gameObject, s.hero);
		Assert.False(Killed());
		// Reset turns the light back on and sets the idle animator flag.
		Reset(lamp);
		Assert.True(lamp.GetComponent<Light>().enabled && lamp.GetComponent<Animator>().GetBool("idle"));

		var thut = Thing<ThutScript>("thut", 0, 4);
		// The thut falls when the hero touches it. The door at (0, 5) is released when the hero
		// enters the door trap.
		var door = Thing<S4C3Door>("door trap", 0, 0, d => d.door = Stage.Thing("door", 0, 5, true, true));
		Host.Frame();
		Host.Collide(thut.gameObject, s.hero);
		Host.Trigger(s.hero, door.gameObject);
		Assert.False(thut.rigidbody2D.isKinematic || door.door.rigidbody2D.isKinematic);
		// The door is moved to the origin so the reset can be seen returning it to (0, 5).
		door.door.transform.position = Vector3.zero;
		Reset(thut);
		Reset(door);
		Assert.True(thut.rigidbody2D.isKinematic && door.door.rigidbody2D.isKinematic);
		Assert.Equal(new Vector3(0, 5, 0), door.door.transform.position);
	}

	[Fact]
	public void RisingAndSinkingTrapsMoveOnTheirCueAndStopAtTheirPoint()
	{
		var t3 = Thing<Trap3>("t3", 0, 0);
		var t4 = Thing<Trap3_4Script>("t4", 0, 0, null, kinematic: false);
		var t5 = Thing<Trap3_5Script>("t5", 0, 0);
		// t6 starts at y 24.5 above a testground at y 20, which is where it must stop.
		var t6 = Thing<Trap3_6Script>("t6", 0, 24.5f, t => t.testground = Stage.Thing("testground", 0, 20, false), kinematic: false);
		var t7 = Thing<Trap3_7Script>("t7", 3, 0, null, kinematic: false);
		Stage.Thing("gaiCP1", 4, 0, false);
		var t8 = Thing<Trap3_8Script>("t8", 0, 0, null, kinematic: false);
		Host.Frame();
		Host.Collide(t3.gameObject, s.hero);
		Host.Trigger(t4.gameObject, s.hero);
		Host.Collide(t6.gameObject, s.hero);
		// Trap3_5Script is started through a static flag instead of a contact; being static, the
		// flag holds for every instance.
		Trap3_5Script.isActive = true;
		// At 0.4 seconds t3 is still kinematic. By 0.9 seconds both t3 and t5 have been released,
		// and t4 is rising at 2.
		Host.Run(0.4f);
		Assert.True(t3.rigidbody2D.isKinematic);
		Host.Run(0.5f);
		Assert.False(t3.rigidbody2D.isKinematic || t5.rigidbody2D.isKinematic);
		Assert.Equal(new Vector2(0, 2), t4.rigidbody2D.velocity);
		Host.Run(0.1f);
		// One second in, t6 has sunk from 24.5 to its testground at 20 and stopped.
		Assert.Equal(20f, t6.transform.position.y);
		Assert.Equal(Vector2.zero, t6.rigidbody2D.velocity);
		Assert.Equal(Vector2.zero, t7.rigidbody2D.velocity);
		// With the hero at x 4.5, after 0.6 seconds t7 has stopped again about one unit up, and t8
		// is at the same height.
		s.hero.transform.position = new Vector3(4.5f, 0, 0);
		Host.Run(0.6f);
		Assert.Equal(Vector2.zero, t7.rigidbody2D.velocity);
		Assert.InRange(t7.transform.position.y, 1f, 1.1f);
		Assert.InRange(t8.transform.position.y, 1f, 1.1f);
		foreach (Component t in new Component[] { t4, t5, t6, t7, t8 }) Reset(t);
		Assert.Equal(new Vector3(0, 24.5f, 0), t6.transform.position);
		Assert.True(t5.rigidbody2D.isKinematic);
		// After reset, t7 is back at its start (3, 0, 0).
		Assert.Equal(Vector3.zero, t7.transform.position - new Vector3(3, 0, 0));
	}

	[Fact]
	public void TheClimbingTrapTakesTheCameraUpToThirtyThenPansIt()
	{
		// The camera gets a kinematic body and its follow script is disabled, so only the trap
		// moves it.
		s.camera.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		s.follow.enabled = false;
		var climb = Thing<Trap3_1Script>("climb", 0, 28, null, kinematic: false);
		Host.Frame();
		// Setting the static isActive flag starts the climb, and the camera then moves up at 3.
		Trap3_1Script.isActive = true;
		Host.Frame();
		Assert.Equal(new Vector2(0, 3), s.camera.rigidbody2D.velocity);
		Host.Run(1);
		// Starting from y 28, one second is enough for the trap to reach 30 and become kinematic.
		Assert.Equal(30f, climb.transform.position.y);
		Assert.True(climb.rigidbody2D.isKinematic);
		Host.Run(40);
		Assert.Equal(new Vector3(0, 29.5f, -10), s.camera.transform.position);
		// After the reset the flag is set again; 0.1 seconds later the trap has climbed above 28,
		// and stop zeroes its velocity.
		Reset(climb);
		Trap3_1Script.isActive = true;
		Host.Run(0.1f);
		Assert.True(climb.transform.position.y > 28);
		climb.stop();
		Assert.Equal(Vector2.zero, climb.rigidbody2D.velocity);
	}

	[Fact]
	public void TheSlidingTrapIsPushedOnceAndKillsUntilItMeetsItsStop()
	{
		GameObject stop = Stage.Thing("trap 3", 2, 0, false);
		var slide = Thing<trap5>("slide", 6, 0, null, kinematic: false);
		Host.Frame();
		// With the hero at x 2.5, the slide starting at x 6 is pushed once within two frames. It
		// moves left at 8.4 and plays one sound.
		s.hero.transform.position = new Vector3(2.5f, 0, 0);
		Host.Frame();
		Host.Frame();
		Assert.Equal(-8.4f, slide.rigidbody2D.velocity.x, 3);
		Assert.Single(slide.audio.played);
		Host.Collide(slide.gameObject, s.hero);
		Assert.True(Killed());
		// Meeting its stop at x 2 ends the killing.
		Host.Collide(slide.gameObject, stop);
		Host.Collide(slide.gameObject, s.hero);
		Assert.False(Killed());
		Reset(slide);
		// Reset returns the slide to (6, 0, 0) at rest.
		Assert.Equal((new Vector3(6, 0, 0), Vector2.zero), (slide.transform.position, slide.rigidbody2D.velocity));
	}

	[Fact]
	public void TheTreeSpringsKillsInItsFirstSecondThenStandsAndABttCheckUnderItDropsTheRock()
	{
		// The tree starts with a trigger collider. The rock above it at (3, 3) stays kinematic
		// until the under script is triggered at the right time.
		var tree = Thing<treeTrap>("tree", 3, 0, t => { t.gameObject.AddComponent<Animator>(); t.mainchar = s.hero; t.rock = Stage.Thing("rock", 3, 3, true, true); });
		tree.collider2D.isTrigger = true;
		var under = Thing<TreeTrap2Script>("under", 3, 0, u => u.tree = tree);
		GameObject check = Stage.Thing("BttCheck", 0, 0, false);
		Host.Frame();
		// Before the tree has sprung, a BttCheck entering the under script leaves the rock held.
		Host.Trigger(check, under.gameObject);
		Assert.True(tree.rock.rigidbody2D.isKinematic);
		s.hero.transform.position = new Vector3(2.1f, 0, 0);
		Host.Frame();
		Assert.True(tree.animator.GetBool("isActive"));
		// Two triggers kill once and ask for one interstitial ad.
		Host.Trigger(s.hero, tree.gameObject);
		Host.Trigger(s.hero, tree.gameObject);
		Assert.True(Killed());
		Assert.Equal(1, SA_Singleton<UM_AdManager>.instance.interstitialsAsked);
		Reset(tree);
		// 1.1 seconds after reset the collider is solid, so the standing tree no longer kills and
		// the same BttCheck now drops the rock with an upward velocity of 2.
		Host.Run(1.1f);
		Assert.False(tree.collider2D.isTrigger);
		Host.Trigger(s.hero, tree.gameObject);
		Assert.False(Killed());
		Host.Trigger(check, under.gameObject);
		Assert.False(tree.rock.rigidbody2D.isKinematic);
		Assert.Equal(2, tree.rock.rigidbody2D.velocity.y, 3);
	}

	[Fact]
	public void BreakingGroundFallsExplodesAndComesBack()
	{
		// One sound object is shared by the falling and the exploding ground, so its play count
		// adds both.
		GameObject sound = Stage.Thing("sound", 0, 0, false);
		sound.AddComponent<playSoundScript>();
		var piece = Stage.Thing("piece", 0, 0, true, true);
		var fall = Thing<FallGround>("FallGround", 0, -1, f => { f.grs = new[] { piece }; f.playSound = sound; }, kinematic: false);
		var grs = Thing<grsScene1Script>("grs", 2, -1, g => g.gameObject.AddComponent<SpriteRenderer>());
		GameObject dust = Host.Prefab("dust");
		dust.AddComponent<ParticleSystem>();
		var blast = Thing<ExplodeGround>("blast", 0, -2, e => { e.particle = dust; e.playSound = sound; e.character = s.hero; });
		var breaker = Thing<ExplosionScript>("explosion Sound", 0, 0, e => e.breakClip = Clip("break"));
		Host.Frame();
		// makeFall is sent by name. The piece is still kinematic at 0.3 seconds and has been
		// freed, with rotation unlocked, by 0.5 seconds.
		fall.SendMessage("makeFall");
		Host.Run(0.3f);
		Assert.True(piece.rigidbody2D.isKinematic);
		Host.Run(0.2f);
		Assert.False(piece.rigidbody2D.isKinematic || piece.rigidbody2D.fixedAngle);
		Assert.True(fall.collider2D.isTrigger);
		// The blast hitting grs hides its renderer, makes its collider a trigger, plays a sound
		// and spawns a dust clone.
		Host.Collide(blast.gameObject, grs.gameObject);
		Assert.False(grs.GetComponent<Renderer>().enabled);
		Assert.True(grs.collider2D.isTrigger);
		Assert.Equal(2, sound.audio.played.Count);
		Assert.True(GameObject.Find("dust(Clone)").particleSystem.IsAlive());
		Host.Collide(blast.gameObject, s.hero);
		Assert.True(Killed());
		// explosion plays the break clip on the breaker's own audio source.
		breaker.explosion();
		Assert.Equal("break", breaker.audio.played[0].name);
		Reset(fall);
		Reset(grs);
		Assert.True(piece.rigidbody2D.isKinematic && !fall.collider2D.isTrigger && grs.GetComponent<Renderer>().enabled);

		var settle = Thing<Trap6BehaviourScript>("settle", 0, 0);
		var land = Thing<trap6Script>("land", 0, 0);
		GameObject ground2 = Tagged("ground2");
		// After a Stay contact with ground and a contact between land and ground2, the settle
		// object's tag is ground and ground2 has been retagged ground.
		Host.Collide(settle.gameObject, Tagged("ground"), "Stay");
		Host.Collide(land.gameObject, ground2);
		Assert.Equal(("ground", "ground"), (settle.tag, ground2.tag));
	}

	[Fact]
	public void ContactHazardsKill()
	{
		// Each pair gives a hazard type and whether the hero reaches it through a trigger or a
		// collision.
		var kinds = new (Type type, bool trigger)[] { (typeof(HornScript), true), (typeof(LimWall), true), (typeof(deadTriggerScript), true),
			(typeof(DieWhenCollide), false), (typeof(gaiStage2Script), false), (typeof(kimcuongScript), false), (typeof(ballStage3Script), false),
			(typeof(baylongStage3Script), false), (typeof(baysapScript), false), (typeof(gateStage3Script), true), (typeof(baysapStage3Script), true) };
		foreach (var (type, trigger) in kinds)
		{
			GameObject go = Stage.Thing(type.Name, 1, 1, true, true);
			// The object stays inactive while the component is added and its fields are filled, so
			// its start-up code runs only once it is activated fully wired.
			go.SetActive(false);
			go.AddComponent<Animator>();
			Component c = go.AddComponent(type);
			// Each public field with one of these names is filled by its type: AudioSource gets
			// the object's audio, Animator gets the added animator, and any other type gets the
			// hero. Names the type lacks are skipped.
			foreach (string field in new[] { "character", "target", "clock", "player", "ani" })
			{
				var f = type.GetField(field);
				f?.SetValue(c, f.FieldType == typeof(AudioSource) ? go.audio : f.FieldType == typeof(Animator) ? go.GetComponent<Animator>() : (object)s.hero);
			}
			go.SetActive(true);
			Host.Frame();
			if (trigger) Host.Trigger(s.hero, go); else Host.Collide(s.hero, go);
			// The type name is the assertion message, so a failure names the hazard.
			Assert.True(Killed(), type.Name);
		}
	}

	[Fact]
	public void OneShotHazardsActOnceUntilReset()
	{
		// Each player field points at the object's own AudioSource, so sound counts can be read
		// from it.
		var sap = Thing<baysapStage3Script>("sap", 0, 0, b => { b.gameObject.AddComponent<Animator>(); b.player = b.audio; });
		var longTrap = Thing<baylongStage3Script>("long", 0, 0, b => { b.gameObject.AddComponent<Animator>(); b.player = b.audio; });
		var head = Thing<daucanh2Script>("head", 0, 0, d => { d.gameObject.AddComponent<Animator>(); d.character = s.hero; d.player = d.audio; });
		Host.Frame();
		// Every hazard is triggered twice and the head is also hit twice; one sound each shows
		// that each acts only once.
		for (int i = 0; i < 2; i++)
		{
			foreach (Component c in new Component[] { sap, longTrap, head }) Host.Trigger(s.hero, c.gameObject);
			Host.Collide(s.hero, head.gameObject);
		}
		Assert.True(Killed());
		Assert.Equal((1, 1, 1), (sap.audio.played.Count, longTrap.audio.played.Count, head.audio.played.Count));
		Animator anim = head.GetComponent<Animator>();
		Assert.True(anim.GetBool("rung") && anim.GetBool("do") && longTrap.GetComponent<Animator>().GetBool("sap"));
		// After reset, triggering again plays the head's sound a second time.
		foreach (Component c in new Component[] { sap, longTrap, head }) Reset(c);
		Host.Trigger(s.hero, sap.gameObject);
		Host.Trigger(s.hero, head.gameObject);
		Assert.True(Killed());
		Assert.Equal(2, head.audio.played.Count);

		var gate = Thing<gateStage3Script>("gate", 0, 0, g => { g.target = Stage.Thing("target", 2, 2, false); g.ani = g.gameObject.AddComponent<Animator>(); g.player = g.audio; });
		Host.Frame();
		// active turns the gate to 45 degrees about z and sets its animator flag.
		gate.active();
		Assert.Equal(45, gate.transform.eulerAngles.z, 3);
		Assert.True(gate.ani.GetBool("active"));
		var kick = Thing<deActiveScript>("kick", 0, 0);
		// Two collisions with the kick object turn off control and throw the hero left at 10.
		Host.Collide(s.hero, kick.gameObject);
		Host.Collide(s.hero, kick.gameObject);
		Assert.False(s.control.isActive);
		Assert.Equal(-10f, s.hero.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void TheMushroomFollowsThenThrowsTheHeroUp()
	{
		// The mushroom holds the hero's follow script. When the hero lands on it, it turns
		// following on along Y.
		var mush = Thing<mushroomScript>("mushroom", 0, -1, m => { m.gameObject.AddComponent<Animator>(); m.character = s.hero; m.fl = s.follow; m.player = m.audio; });
		Host.Frame();
		s.follow.isFollow = false;
		Host.Collide(s.hero, mush.gameObject);
		Assert.True(s.follow.isFollow);
		Assert.Equal(FollowScript.FollowAxis.Y, s.follow.followAxis);
		// push is sent twice. Gravity becomes 0, the upward speed 16, the collider a trigger and
		// control off.
		mush.SendMessage("push");
		mush.SendMessage("push");
		Assert.Equal((0f, 16f), (s.hero.rigidbody2D.gravityScale, s.hero.rigidbody2D.velocity.y));
		Assert.True(mush.collider2D.isTrigger);
		Assert.False(s.control.isActive);
		// 1.6 seconds later the collider is solid again, and the reset then turns following off.
		Host.Run(1.6f);
		Assert.False(mush.collider2D.isTrigger);
		Reset(mush);
		Assert.False(s.follow.isFollow);
	}

	[Fact]
	public void HoppingTrapsHopOnTheirTimersAndTheSpiderTrapWakesTheSpider()
	{
		// One dust object is both the audio and the particle source for both hoppers, so its play
		// count adds their landings.
		GameObject dust = Stage.Thing("dust", 0, 0, false);
		dust.AddComponent<ParticleSystem>();
		GameObject spider = Stage.Thing("spider", 9, 0);
		// The spider is kept inactive while it is wired, then activated.
		spider.SetActive(false);
		spider.AddComponent<Animator>();
		var spiderScript = spider.AddComponent<SpiderScript>();
		spiderScript.particleDie = Host.Prefab("blood");
		spiderScript.particleDie.AddComponent<ParticleSystem>();
		spiderScript.bloodPlace = spiderScript.spiderAudio = spider;
		spider.SetActive(true);
		var hop = Thing<Trap4>("hop", 3, 0, t => { t.audioObj = dust; t.dustParticle = dust; t.spider = spider; }, kinematic: false);
		var punch = Thing<S4C2Punch>("punch", 0, 0, p => { p.audioObj = dust; p.dustParticle = dust; p.type = S4C2Punch.Types.type2; }, kinematic: false);
		// Nothing moves at 1.9 seconds. By 2.1 seconds the hop rises at 12, and 2.6 seconds later
		// at 24, while the punch moves up at 600.
		Host.Run(1.9f);
		Assert.Equal(Vector2.zero, hop.rigidbody2D.velocity);
		Host.Run(0.2f);
		Assert.Equal(12f, hop.rigidbody2D.velocity.y, 3);
		Host.Run(2.6f);
		Assert.Equal(24f, hop.rigidbody2D.velocity.y, 3);
		Assert.Equal(600f, punch.rigidbody2D.velocity.y, 1);
		Host.Collide(hop.gameObject, Tagged("ground"));
		Host.Collide(punch.gameObject, Tagged("ground"));
		Assert.Equal(2, dust.audio.played.Count);
		// With the hero at x 4, the spider runs left at 8.2.
		s.hero.transform.position = new Vector3(4, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(-8.2f, spider.rigidbody2D.velocity.x, 3);
		Host.Collide(hop.gameObject, s.hero);
		Assert.True(Killed());
		// The hopper hitting the spider turns the spider off.
		Host.Collide(hop.gameObject, spider);
		Assert.False(spider.activeSelf);
		Reset(hop);
		// Velocity is cleared by hand after reset. It is still zero 1.9 seconds later, so the hop
		// timer started over.
		hop.rigidbody2D.velocity = Vector2.zero;
		Host.Run(1.9f);
		Assert.Equal(Vector2.zero, hop.rigidbody2D.velocity);
	}

	[Fact]
	public void PatrolsTurnAtTheirBoundsAndTheSpikesBobUntilStopped()
	{
		// The diamond at x 147.9 and the bridge at x 134.1 start near their bounds. After 0.2
		// seconds the diamond has turned from 3 to -3, and the bridge from -3 to 7.
		var diamond = Thing<DiamondScript>("diamond", 147.9f, 0, null, kinematic: false);
		var bridge = Thing<caugaiScript>("bridge", 134.1f, 0, null, kinematic: false);
		var spikes = Thing<gaiScript>("gai", 0, 0, null, kinematic: false);
		Host.Frame();
		Assert.Equal((3f, -3f), (diamond.rigidbody2D.velocity.x, bridge.rigidbody2D.velocity.x));
		Host.Run(0.2f);
		Assert.Equal((-3f, 7f), (diamond.rigidbody2D.velocity.x, bridge.rigidbody2D.velocity.x));
		// The spikes bob, moving up at 3 and then down at -3 one second later.
		Assert.Equal(3f, spikes.rigidbody2D.velocity.y);
		Host.Run(1);
		Assert.Equal(-3f, spikes.rigidbody2D.velocity.y);
		float y = spikes.transform.position.y;
		// Two seconds after stop, the spikes are five units lower than where they were when
		// stopped.
		spikes.stop();
		Host.Run(2);
		Assert.Equal(y - 5, spikes.transform.position.y, 3);
	}
}
