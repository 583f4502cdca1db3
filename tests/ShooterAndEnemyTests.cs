/*
 * Tests the enemies and projectiles of the checkpoint stages: the frog and its bullets, the
 * cupid's bow and arrows, the axe man, clock and trap, the spiders, the cat and the eyed monster.
 * Each test inherits HeroTest's stage, whose hero has already passed the checkpoint cp at x 0. A
 * hit is read through Killed, which also revives the hero for the next hazard. Scripts are added
 * inactive with Script so their fields are set before they wake. Calls to cp.reset with chosen
 * resetObjs check that each enemy returns to its starting state. Host.Run advances time, while
 * Host.Trigger and Host.Collide deliver contacts directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Shooters and enemies.</summary>
public class ShooterAndEnemyTests : HeroTest
{
	/// <summary>
	/// A prefab with a ParticleSystem, used for the effect a script spawns on a hit or a death.
	/// </summary>
	static GameObject Particle(string name)
	{
		GameObject p = Host.Prefab(name);
		p.AddComponent<ParticleSystem>();
		return p;
	}

	[Fact]
	public void TheFrogShootsEveryThreeSecondsAndItsBulletsBlowUpOnWhatTheyHit()
	{
		// Found by this name at the end of the test, by which time its audio has played four
		// times.
		Stage.Thing("frogSoundPlayer", 0, 0, false);
		GameObject prefab = Host.Prefab("bullet");
		prefab.AddComponent<Rigidbody2D>();
		prefab.AddComponent<BoxCollider2D>();
		var bulletPrefab = prefab.AddComponent<bullet>();
		bulletPrefab.partical = Particle("boom");
		GameObject frog = Stage.Thing("frog", -5, 0, false);
		var spawner = Script<SpawnBullet>(frog, f => { f.bulletPrefab = bulletPrefab; f.player = frog.audio; });
		GameObject sound = Stage.Thing("explosion Sound", 0, 0, false);
		sound.AddComponent<ExplosionScript>();
		GameObject wall = Stage.Thing("wall", 0, 0, false);
		Script<WallScript>(wall, w => w.partical = Particle("rubble"));
		// There is no bullet at 2.9 s but there is one by 3.1 s, so the first shot comes at three
		// seconds.
		Host.Run(2.9f);
		Assert.Null(GameObject.Find("bullet(Clone)"));
		Host.Run(0.2f);
		GameObject shot = GameObject.Find("bullet(Clone)");
		// The bullet leaves at (6.5, 3), and the frog's own audio plays once.
		Assert.Equal(new Vector2(6.5f, 3), shot.rigidbody2D.velocity);
		Assert.Single(frog.audio.played);
		// A bullet reaching the wall hides the wall and plays the explosion sound once.
		Host.Trigger(shot, wall);
		Assert.False(wall.activeSelf);
		Assert.Single(sound.audio.played);
		Host.Trigger(shot, s.hero);
		Assert.True(Killed());
		// After hitting the hero, the bullet is destroyed by the next frame.
		Host.Frame();
		Assert.False(shot);
		// The hidden wall comes back when the checkpoint resets it.
		cp.resetObjs = new[] { wall };
		cp.reset();
		Assert.True(wall.activeSelf);

		// Three more seconds bring the next shot, which hides the kimcuongScript object it hits.
		Host.Run(3);
		shot = GameObject.Find("bullet(Clone)");
		GameObject bomb = Stage.Thing("boom", 0, 0, false);
		var kim = Script<kimcuongScript>(bomb, k => k.partical = Particle("shards"));
		Host.Trigger(shot, bomb);
		Assert.False(bomb.activeSelf);
		Host.Run(3);
		shot = GameObject.Find("bullet(Clone)");
		// A bullet reaching a "ground"-tagged object is destroyed as well.
		GameObject ground = Stage.Thing("ground", 0, -1, false);
		ground.tag = "ground";
		Host.Trigger(shot, ground);
		Host.Frame();
		Assert.False(shot);
		Assert.Equal(4, GameObject.Find("frogSoundPlayer").audio.played.Count);
	}

	[Fact]
	public void TheCupidThrowsItsBowOnceWhichKillsOnlyInFlight()
	{
		GameObject cupid = Stage.Thing("cupid", 0, 0, false);
		cupid.AddComponent<SpriteRenderer>();
		var anim = cupid.AddComponent<Animator>();
		cupid.AddComponent<cupidScript>();
		// The bow starts kinematic at (-3, 1) and stays put until it is thrown.
		GameObject bow = Stage.Thing("bow", -3, 1, true, true);
		bow.AddComponent<bowScript>();
		Host.Frame();
		// isThrow and bowScript.isStop are read through the type, so they are static and shared
		// with later tests, which is why the reset below is checked on them.
		Assert.False(cupidScript.isThrow);
		// With the hero at x 2.1, within 0.06 s the animator's isThrow is set and the bow flies at
		// (5, 2).
		s.hero.transform.position = new Vector3(2.1f, 0, 0);
		Host.Run(0.06f);
		Assert.True(anim.GetBool("isThrow"));
		Assert.Equal(new Vector2(5, 2), bow.rigidbody2D.velocity);
		Host.Collide(bow, s.hero);
		Assert.True(Killed());
		GameObject ground = Stage.Thing("ground", 0, -1, false);
		ground.tag = "ground";
		// Landing on the ground stops the bow and turns its collider into a trigger, after which
		// its touch no longer kills.
		Host.Collide(bow, ground);
		Assert.True(bowScript.isStop && bow.collider2D.isTrigger);
		Host.Collide(bow, s.hero);
		Assert.False(Killed());
		// Resetting the cupid and bow clears isThrow and makes the bow kinematic and solid again;
		// the cupid's audio plays once on reset and once more on the next frame.
		cp.resetObjs = new[] { cupid, bow };
		cp.reset();
		Assert.False(cupidScript.isThrow);
		Assert.Equal((true, false), (bow.rigidbody2D.isKinematic, bow.collider2D.isTrigger));
		Assert.Single(cupid.audio.played);
		Host.Frame();
		Assert.Equal(2, cupid.audio.played.Count);
	}

	[Fact]
	public void TheArrowFliesToWhatTheZoneMarkedAndSticksToIt()
	{
		GameObject cupid = Stage.Thing("cupid", -3, 0, false);
		cupid.AddComponent<SpriteRenderer>();
		var anim = cupid.AddComponent<Animator>();
		var bow = cupid.AddComponent<cupidScript>();
		// The rock at (2, 1) is the arrow's target, and the arrow starts at (-2, 1).
		GameObject rock = Stage.Thing("rock", 2, 1), arrow = Stage.Thing("arrow", -2, 1, false);
		var shaft = Script<muiten>(arrow, m => { m.body = s.hero; m.rock = rock; m.bow = bow; });
		GameObject zone = Stage.Thing("zone", 0, 0, false);
		zone.AddComponent<VungbantenStage2Script>().ten = shaft;
		Host.Frame();
		// The rock entering the zone marks it as the target, and on the next frame the cupid's
		// isShoot is set.
		Host.Trigger(rock, zone);
		Host.Frame();
		Assert.True(anim.GetBool("isShoot"));
		Host.Run(0.3f);
		// After 0.3 s the arrow is at x 1.2, on its way from -2 toward the rock at 2.
		Assert.Equal(1.2f, arrow.transform.position.x, 3);
		Host.Trigger(arrow, s.hero);
		Assert.True(Killed());
		// By 0.5 s the arrow has become a child of the rock at the rock's position and has set the
		// static muiten.isStop, after which it no longer kills.
		Host.Run(0.2f);
		Assert.Same(rock.transform, arrow.transform.parent);
		Assert.Equal(rock.transform.position, arrow.transform.position);
		Assert.True(muiten.isStop);
		Host.Trigger(arrow, s.hero);
		Assert.False(Killed());

		cp.resetObjs = new[] { arrow };
		// The reset detaches the arrow; the hero entering the zone then becomes the target, and
		// the arrow sticks to him instead.
		cp.reset();
		Assert.Null(arrow.transform.parent);
		Host.Trigger(s.hero, zone);
		Host.Run(0.3f);
		Assert.Same(s.hero.transform, arrow.transform.parent);

		GameObject spawner = Stage.Thing("spawner", 0, 0, false);
		spawner.AddComponent<SpawnMuiten>().arrow = Host.Prefab("flying arrow");
		// There is no clone after 0.7 s but there is one after 0.8 s, placed at (-0.8, 3.7, 0)
		// with the spawner at the origin.
		Host.Run(0.7f);
		Assert.Null(GameObject.Find("flying arrow(Clone)"));
		Host.Run(0.1f);
		Assert.Equal(new Vector3(-0.8f, 3.7f, 0), GameObject.Find("flying arrow(Clone)").transform.position);
	}

	[Fact]
	public void TheAxeKillsTheHeroOrTheClockAndTheAxeManWhoComeBackOnReset()
	{
		GameObject blood = Particle("blood");
		// The axe man, axe and clock stand at x 0, 1 and 2; the trap sits above at (4, 3) and
		// starts kinematic.
		GameObject man = Stage.Thing("axe man", 0, 0, false), clockObj = Stage.Thing("clock", 2, 0, false), axeObj = Stage.Thing("axe", 1, 0, false);
		GameObject sap = Stage.Thing("sap", 4, 3, true, true);
		var axeMan = Script<AxeManScript>(man, m => { m.particleDie = blood; m.bloodPlace = man; });
		var clock = Script<ClockScript>(clockObj, c => { c.particleDie = blood; c.bloodPlace = clockObj; c.audioDie = Clip("tick"); });
		var trap = Script<baysapScript>(sap, b => b.clock = clockObj);
		Script<AxeScript>(axeObj, a => { a.particleDie = blood; a.bloodPlace = axeObj; a.axeman = axeMan; });
		Host.Frame();
		// After two contacts with the "light" object, the man's x scale is -1.
		Host.Trigger(man, Stage.Thing("light", 0, 0, false));
		Host.Trigger(man, GameObject.Find("light"));
		Assert.Equal(-1, man.transform.localScale.x);
		Host.Trigger(axeObj, s.hero);
		Assert.True(Killed());
		// The axe reaching the clock removes both the clock and the axe man, and the clock's death
		// clip plays through a one-shot audio object.
		Host.Trigger(axeObj, clockObj);
		Assert.False(man.activeSelf || clockObj.activeSelf);
		Assert.Equal(clock.audioDie, GameObject.Find("One shot audio").audio.played.Single());
		// This passes only if a particle system is found and is still alive.
		Assert.Equal(2, GameObject.FindObjectOfType<ParticleSystem>() is ParticleSystem p && p.IsAlive() ? 2 : 0);
		// While the clock is gone, the hero's touch leaves the trap kinematic; once the reset
		// brings the clock back, the same touch hands the trap to physics.
		Host.Trigger(s.hero, sap);
		Assert.True(sap.rigidbody2D.isKinematic);
		cp.resetObjs = new[] { man, clockObj };
		cp.reset();
		Assert.True(man.activeSelf && clockObj.activeSelf);
		// The reset also restores the man's x scale to 1.
		Assert.Equal(1, man.transform.localScale.x);
		Host.Trigger(s.hero, sap);
		Assert.False(sap.rigidbody2D.isKinematic);
	}

	[Fact]
	public void TheWalkingSpiderKillsWithItsOwnDeathThenIdlesAndDiesItself()
	{
		GameObject spider = Stage.Thing("spider", 5, 0);
		spider.AddComponent<Animator>();
		// Both bloodPlace and spiderAudio point at the spider itself.
		var walker = Script<SpiderScript>(spider, w => { w.particleDie = Particle("blood"); w.bloodPlace = w.spiderAudio = spider; });
		Host.Frame();
		// Before "move" is sent, the spider's touch is harmless.
		Host.Collide(spider, s.hero);
		Assert.False(s.character.isDie);
		spider.SendMessage("move");
		Host.Frame();
		// Once the spider is moving, its touch kills the hero through the animator's dead2 flag.
		Host.Collide(spider, s.hero);
		Assert.True(s.character.animator.GetBool("dead2") && Killed());
		// On the frame after the kill, the spider stops and idles.
		Host.Frame();
		Assert.Equal(Vector2.zero, spider.rigidbody2D.velocity);
		Assert.True(spider.GetComponent<Animator>().GetBool("idle"));
		// setDie hides the spider, and by then its audio has played twice.
		spider.SendMessage("setDie");
		Assert.False(spider.activeSelf);
		Assert.Equal(2, spider.audio.played.Count);
		cp.resetObjs = new[] { spider };
		cp.reset();
		Assert.True(spider.activeSelf);
		// The reset brings it back at its starting point (5, 0).
		Assert.Equal(new Vector3(5, 0, 0), spider.transform.position);
	}

	[Fact]
	public void TheSkullSpiderWakesFollowsShootsOnceAFacingAndDiesToItsReflectedBullet()
	{
		// The skull spider has two parts: the body "sprider" at x 3 carries the movement script,
		// and the head carries the shooting and dying script. The bullet bounces off the light
		// object.
		GameObject body = Stage.Thing("sprider", 3, 0), head = Stage.Thing("spider head", 3, 0, false), light = Stage.Thing("light", 0, 0, false);
		GameObject bulletObj = Host.Prefab("spider bullet");
		bulletObj.AddComponent<Rigidbody2D>();
		bulletObj.AddComponent<BoxCollider2D>();
		bulletObj.AddComponent<AudioSource>();
		bulletObj.tag = "bullet";
		var spider = Script<SpriderScript>(head, h => { h.sprider = body; h.particleDie = Particle("blood"); h.bloodPlace = head; h.flipper = light;
			h.anim = head.AddComponent<Animator>(); h.bulletPrefab = bulletObj.AddComponent<bulletSpider>(); h.posBullet = head; h.charactor = s.character; });
		var skull = Script<SpriderSkullControl>(body, b => b.sprider = spider);
		GameObject sight = Stage.Thing("sight", 0, 0, false);
		sight.AddComponent<LookAreaSpider>().spiderScript = spider;
		// With the hero at x -2 the spider does not rise; at x -1 it sets moveup and starts the
		// body's audio.
		s.hero.transform.position = new Vector3(-2, 0, 0);
		Host.Frame();
		Assert.False(spider.anim.GetBool("moveup"));
		s.hero.transform.position = new Vector3(-1, 0, 0);
		Host.Frame();
		Assert.True(spider.anim.GetBool("moveup") && body.audio.isPlaying);
		// followPlayer sets the body's velocity to (3, 0).
		body.SendMessage("followPlayer");
		Assert.Equal(new Vector2(3, 0), body.rigidbody2D.velocity);
		// Entering the sight twice fires only one bullet at (20, 0), with one shot sound.
		Host.Trigger(s.hero, sight);
		Host.Trigger(s.hero, sight);
		Host.Frame();
		GameObject shot = GameObject.Find("spider bullet(Clone)");
		Assert.Equal(new Vector2(20, 0), shot.rigidbody2D.velocity);
		Assert.Single(head.audio.played);
		// The light sends the bullet back at (-10, 0), and it can still kill the hero.
		Host.Trigger(shot, light);
		Assert.Equal(new Vector2(-10, 0), shot.rigidbody2D.velocity);
		Host.Trigger(shot, s.hero);
		Assert.True(Killed());
		// The reflected bullet takes out the head at some point between 0.1 s and 0.3 s after
		// hitting it.
		Host.Trigger(shot, head);
		Host.Run(0.1f);
		Assert.True(head.activeSelf);
		Host.Run(0.2f);
		Assert.False(head.activeSelf);
		GameObject ground = Stage.Thing("ground", 0, -1, false);
		ground.tag = "ground";
		// On the ground, the bullet is deactivated within 0.2 s rather than destroyed.
		Host.Trigger(shot, ground);
		Host.Run(0.2f);
		Assert.False(shot.activeSelf);

		// The body is moved away so the reset's return to (3, 0) shows; the reset also reactivates
		// the head and sets moveupidle.
		body.transform.position = new Vector3(9, 0, 0);
		cp.resetObjs = new[] { body };
		cp.reset();
		Assert.True(head.activeSelf);
		Assert.Equal((new Vector3(3, 0, 0), true), (body.transform.position, spider.anim.GetBool("moveupidle")));
		// With the hero dead, the spider idles and followPlayer leaves the body still.
		s.character.isDie = true;
		Host.Frame();
		Assert.True(spider.anim.GetBool("idle"));
		body.SendMessage("followPlayer");
		Assert.Equal(Vector2.zero, body.rigidbody2D.velocity);
	}

	[Fact]
	public void TheStage5SpiderChasesTheHeroTwoSecondsAfterHeArrives()
	{
		GameObject spiderObj = Stage.Thing("spider 5", 10, 5, false), finish = Stage.Thing("finish", 8, 0, false), arrive = Stage.Thing("arrive", 0, 0, false);
		spiderObj.AddComponent<Animator>();
		var spider = Script<spiderScene5Script>(spiderObj, sp =>
		{
			// The hero and the finish point go into private fields, set by reflection before the
			// script wakes.
			typeof(spiderScene5Script).GetField("character", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(sp, s.hero);
			typeof(spiderScene5Script).GetField("donemovepoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(sp, finish);
		});
		arrive.AddComponent<doneMoveScript>().spider = spider;
		Host.Frame();
		// The spider has not moved at 1.9 s after the hero reaches "arrive", but 0.2 s later it is
		// between x 7.6 and 8 with x scale 1, and one second after that it is about three units
		// further left.
		Host.Trigger(s.hero, arrive);
		Host.Run(1.9f);
		Assert.Equal(new Vector3(10, 5, 0), spiderObj.transform.position);
		Host.Run(0.2f);
		Assert.InRange(spiderObj.transform.position.x, 7.6f, 8f);
		Assert.Equal(1, spiderObj.transform.localScale.x);
		Host.Run(1);
		Assert.InRange(spiderObj.transform.position.x, 4.6f, 5f);
	}

	[Fact]
	public void TheCatKillsItsHeroAfterEightSeconds()
	{
		GameObject hero = Stage.Thing("hero 5", 0, 0, false), place = new GameObject("blood place");
		hero.AddComponent<Animator>();
		var stage5 = Script<CharStage5Script>(hero, c => { c.bloodPreb = Particle("blood"); c.bloodPlace = place; c.dead = Clip("dead"); });
		GameObject cat = Stage.Thing("cat", 3, 0, false);
		var catAnim = cat.AddComponent<Animator>();
		cat.AddComponent<MeoScript>().charactor = hero;
		// The cat's fire flag is set by 8.1 s, but its hero's dead3 flag is only set after a
		// further 0.3 s.
		Host.Run(8.1f);
		Assert.True(catAnim.GetBool("fire"));
		Assert.False(hero.GetComponent<Animator>().GetBool("dead3"));
		Host.Run(0.3f);
		Assert.True(hero.GetComponent<Animator>().GetBool("dead3"));
		// The death clip plays and blood spawns under the blood place, and that blood is destroyed
		// within 2.6 s.
		Assert.Equal("dead", hero.audio.played[0].name);
		GameObject blood = GameObject.Find("blood(Clone)");
		Assert.Same(place.transform, blood.transform.parent);
		Host.Run(2.6f);
		Assert.False(blood);
	}

	[Fact]
	public void TheEyesTakeTurnsTurningTheMonsterWhichFiresAtAVisibleLivingHero()
	{
		// The monster and pupil sit at height 3 with eyes at x 0 and 1; eye 1 is the right eye,
		// and eye 0 starts open.
		GameObject monster = Stage.Thing("monster", 0, 3), pupil = Stage.Thing("pupil", 0, 3, false);
		var monsterAnim = monster.AddComponent<Animator>();
		var control = Script<MonsterControl>(monster);
		pupil.AddComponent<Animator>();
		var eye2 = Script<Eye2Control>(pupil);
		var eyes = new EyeControl[2];
		for (int i = 0; i < 2; i++)
			eyes[i] = Script<EyeControl>(Stage.Thing("eye " + i, i, 3, false), e => { e.gameObject.AddComponent<Animator>(); e.eye2Control = eye2; e.monsterControl = control; e.isRight = i == 1; e.isOpen = i == 0; });
		eyes[0].oppositeEye = eyes[1];
		eyes[1].oppositeEye = eyes[0];
		Host.Frame();
		// Before any eye is touched, the monster moves left at speed 2.
		Assert.Equal(-2, monster.rigidbody2D.velocity.x);
		// Touching the closed right eye changes nothing, but touching the open left eye closes it,
		// opens the other, turns the monster right at speed 2 with x scale 1, and sets the pupil's
		// toRight.
		Host.Trigger(s.hero, eyes[1].gameObject);
		Assert.Equal(-2, monster.rigidbody2D.velocity.x);
		Host.Trigger(s.hero, eyes[0].gameObject);
		Assert.Equal((false, true), (eyes[0].isOpen, eyes[1].isOpen));
		Assert.Equal((2f, 1f), (monster.rigidbody2D.velocity.x, monster.transform.localScale.x));
		Assert.True(pupil.GetComponent<Animator>().GetBool("toRight"));

		GameObject bodyObj = Stage.Thing("monster body", 0, 3, false);
		var body = Script<BodyMonsterControl>(bodyObj, b => { b.control = control; b.target = "wall"; });
		// MainCharControl45's isVisible decides whether the body fires at the hero.
		var seen = s.hero.AddComponent<MainCharControl45>();
		seen.isVisible = false;
		Host.Trigger(s.hero, bodyObj);
		Assert.False(monsterAnim.GetBool("fire"));
		seen.isVisible = true;
		Host.Trigger(s.hero, bodyObj);
		Assert.True(monsterAnim.GetBool("fire"));
		monsterAnim.ResetTrigger("fire");
		// Reaching an object named as the target ("wall") stops the monster, which fires on the
		// next frame and again about two seconds later: not at 1.9 s, but by 2.1 s.
		Host.Trigger(Stage.Thing("wall", 0, 3, false), bodyObj);
		Assert.Equal(Vector2.zero, monster.rigidbody2D.velocity);
		Host.Frame();
		Assert.True(monsterAnim.GetBool("fire"));
		monsterAnim.ResetTrigger("fire");
		Host.Run(1.9f);
		Assert.False(monsterAnim.GetBool("fire"));
		Host.Run(0.2f);
		Assert.True(monsterAnim.GetBool("fire"));
	}
}
