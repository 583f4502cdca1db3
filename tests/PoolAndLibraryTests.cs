/*
 * These tests cover pooled spawning through CreatePool and Spawn, turret aim and bullet flight,
 * effect components that remove themselves, the Windows Phone dialog, preloader, purchase, texture
 * and back-button helpers, keyframe tangent utilities and Spine attachment lookups. Each test
 * builds its own objects from Host prefabs or new GameObjects and advances time with Host.Frame or
 * Host.Run. The pool tests expect an object that has gone inactive to be handed back by the next
 * Spawn, not a new copy.
 */
using System;
using System.IO;
using CurveExtended;
using UnitySpineImporter;
using UnityEngine;
using Xunit;

/// <summary>The object pool and effects, the Windows Phone helpers, curve tangents and Spine lookups.</summary>
public class PoolAndLibraryTests : SceneTest
{
	[Fact]
	public void TheTurretAimsAtTheMouseAndItsPooledBulletsFlyExplodeAndFlyAgain()
	{
		Camera cam = Cam(0, 10);
		// Rotating the camera 90 degrees about x makes it look straight down, so the turret's aim
		// is read as a turn about y.
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		GameObject explosionObj = Host.Prefab("explosion");
		var explosion = explosionObj.AddComponent<Explosion>();
		explosion.duration = 0.5f;
		explosion.animationCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
		GameObject bulletObj = Host.Prefab("bullet");
		var bullet = bulletObj.AddComponent<Bullet>();
		bullet.explosionPrefab = explosion;
		bullet.shootDistance = 2;
		bullet.shootSpeed = 10;
		bullet.CreatePool();
		explosion.CreatePool();
		GameObject turretObj = new GameObject("turret");
		var turret = turretObj.AddComponent<Turret>();
		turret.bulletPrefab = bullet;
		turret.gun = turretObj.transform;
		Vector3 right = Camera.main.WorldToScreenPoint(new Vector3(5, 0, 0));
		Host.Mouse(right, false);
		Host.Frame();
		// The turret turns gradually. One frame gives only about 7.2 degrees, and the mouse at
		// world (5,0,0) ends at yaw 90 after 0.3 s more.
		Assert.Equal(7.2f, turretObj.transform.eulerAngles.y, 2);
		Host.Run(0.3f);
		Assert.Equal(90, turretObj.transform.eulerAngles.y, 2);

		Host.Mouse(right, true);
		Host.Frame();
		GameObject shot = GameObject.Find("bullet(Clone)");
		Host.Mouse(right, false);
		Host.Run(0.1f);
		// The bullet starts 0.2 ahead of the gun and flies at speed 10. After 0.1 s it is expected
		// near 0.2 + 10 * 0.1 = 1.2, hence the 1 to 1.21 range.
		Assert.InRange(shot.transform.position.x, 1f, 1.21f);
		Host.Run(0.2f);
		// Once past its shootDistance of 2, the bullet is inactive and an explosion clone stands
		// near x 2. Partway through its 0.5 s linear curve, that explosion has a scale between 0.3
		// and 0.9.
		Assert.False(shot.activeSelf);
		GameObject blast = GameObject.Find("explosion(Clone)");
		Assert.InRange(blast.transform.position.x, 1.99f, 2.21f);
		Assert.InRange(blast.transform.localScale.x, 0.3f, 0.9f);
		Host.Run(0.5f);
		Assert.False(blast.activeSelf);

		Host.Mouse(right, true);
		Host.Frame();
		// The next press is expected to reuse the same bullet object and place it 0.2 along the
		// gun's forward from the gun.
		Assert.True(shot.activeSelf);
		Assert.True((shot.transform.position - turret.gun.position - turret.gun.forward * 0.2f).magnitude < 1e-3f);
	}

	[Fact]
	public void EffectsGoWhenTheirTimeOrTheirParticlesAreDone()
	{
		GameObject fx = Host.Prefab("fx");
		fx.AddComponent<ParticleSystem>().duration = 0.5f;
		fx.AddComponent<RemoveParticleOnDie>();
		fx.CreatePool();
		GameObject pooled = fx.Spawn(Vector3.zero);
		pooled.particleSystem.Play();
		// Assert.False(once) and the later Assert.False(timed) rely on Unity's bool conversion,
		// which is false for a destroyed object.
		GameObject once = UnityEngine.Object.Instantiate(fx);
		once.AddComponent<destroyParticleScript>();
		GameObject timed = new GameObject("timed");
		timed.AddComponent<AutoDestroyScript>().delay = 1;
		GameObject system = new GameObject("system");
		system.AddComponent<ParticleSystemBehaviour>().timeOut = 2;
		Host.Run(0.4f);
		// The pooled effect's particles last 0.5 s. It is still active at 0.4 s and inactive at
		// 0.6 s, and the next Spawn returns the same instance.
		Assert.True(pooled.activeSelf);
		Assert.False(once);
		Host.Run(0.2f);
		Assert.False(pooled.activeSelf);
		Assert.Same(pooled, fx.Spawn(Vector3.one));
		Host.Run(0.5f);
		// At 1.1 s the object with delay 1 is gone, while the one with timeOut 2 lasts until the
		// run reaches 2.1 s.
		Assert.False(timed);
		Assert.True(system);
		Host.Run(1);
		Assert.False(system);

		GameObject demo = new GameObject("demo");
		demo.transform.position = new Vector3(3, 4, 0);
		demo.AddComponent<Demo>().partical = Host.Prefab("spark");
		// OnMouseUp is expected to destroy the demo object and leave a spark clone at its position
		// (3,4,0).
		demo.SendMessage("OnMouseUp");
		Host.Frame();
		Assert.False(demo);
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("spark(Clone)").transform.position);
	}

	[Fact]
	public void PopUpsTellTheirListenersAndGo()
	{
		WP8Dialog dialog = WP8Dialog.Create("title", "message");
		Assert.Equal(("title", "message"), (dialog.title, dialog.message));
		object answer = null;
		dialog.addEventListener("complete", r => answer = r);
		// OK dispatches YES to the listener, and the dialog is gone after one frame. Cancel
		// dispatches NO straight away.
		dialog.OnOkDel();
		Host.Frame();
		Assert.Equal(WP8DialogResult.YES, answer);
		Assert.False(dialog);
		dialog = WP8Dialog.Create("t", "m");
		dialog.addEventListener("complete", r => answer = r);
		dialog.OnCancelDel();
		Assert.Equal(WP8DialogResult.NO, answer);
		WP8Message message = WP8Message.Create("t", "m");
		bool told = false;
		message.addEventListener("complete", r => told = true);
		message.onPopUpCallBack();
		Host.Frame();
		Assert.True(told && !message);

		WP8NativeUtils.ShowPreloader();
		Assert.True(WP8PopUps.PopUp.isPreLoaderShown);
		WP8NativeUtils.HidePreloader();
		Assert.False(WP8PopUps.PopUp.isPreLoaderShown);

		// The purchase response puts the string into receipt on SUCCEED and into error on FAILED,
		// and leaves the other field null.
		var paid = new WP8PurchseResponce(WP8PurchaseCodes.SUCCEED, "receipt");
		Assert.Equal((true, "receipt", null), (paid.IsSuccses, paid.receipt, paid.error));
		var failed = new WP8PurchseResponce(WP8PurchaseCodes.FAILED, "no money");
		Assert.Equal((false, "no money", null), (failed.IsSuccses, failed.error, failed.receipt));
		Assert.True(new UM_BaseResult().IsSucceeded);
		Assert.False(new UM_BaseResult().IsFailed);
	}

	[Fact]
	public void TheTextureLoaderDispatchesTheFileItRead()
	{
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
		WPN_TextureLoader loader = WPN_TextureLoader.Create();
		Texture2D texture = null;
		loader.addEventListener("loaded", t => texture = (Texture2D)t);
		// Nothing is dispatched during LoadTexture itself; the loaded texture arrives after one
		// frame, carrying the file's three bytes.
		loader.LoadTexture("file://" + path);
		Assert.Null(texture);
		Host.Frame();
		Assert.Equal(new byte[] { 1, 2, 3 }, texture.bytes);
		File.Delete(path);
	}

	[Fact]
	public void TheBackButtonShowsAwayFromItsSceneAndTakesThePlayerBack()
	{
		WP8NativePreviewBackButton.Create();
		// The click point is 84 in from the right edge and 48 down from the top. For example, an
		// 800x480 screen gives (716, 432).
		var back = new Vector3(Screen.width - 144 + 60, Screen.height - 24 - 24, 0);
		Click(back);
		Assert.Equal("scene1", Application.loadedLevelName);
		Application.LoadLevel("stage4c3");
		Host.Frame();
		Assert.NotNull(GameObject.Find("BackButton"));
		Click(back);
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void KeysKeepTheirTangentModesAndLinearSidesTakeTheSlopeToTheirNeighbour()
	{
		// A Stepped in side marks the key as broken and gives an infinite inTangent, while the
		// Linear out side keeps its own mode.
		Keyframe stepped = KeyframeUtil.GetNew(0, 1, TangentMode.Stepped, TangentMode.Linear);
		Assert.True(KeyframeUtil.isKeyBroken(stepped));
		Assert.Equal((TangentMode.Stepped, TangentMode.Linear), (KeyframeUtil.GetKeyTangentMode(stepped, 0), KeyframeUtil.GetKeyTangentMode(stepped, 1)));
		Assert.True(float.IsPositiveInfinity(stepped.inTangent));
		var curve = new AnimationCurve(stepped, KeyframeUtil.GetNew(2, 5, TangentMode.Linear), KeyframeUtil.GetNew(4, 4, TangentMode.Smooth), KeyframeUtil.GetNew(5, 0, TangentMode.Linear));
		// The linear tangent from key 0 at (0,1) to key 1 at (2,5) is (5 - 1) / (2 - 0) = 2.
		Assert.Equal(2, CurveExtension.CalculateLinearTangent(curve, 1, 0));
		curve.UpdateAllLinearTangents();
		Assert.True(float.IsPositiveInfinity(curve[0].inTangent));
		// Key 1's out side slopes to key 2: (4 - 5) / (4 - 2) = -0.5. Key 3's in side gives (0 -
		// 4) / (5 - 4) = -4. The last key's out side has no neighbour and stays 0.
		Assert.Equal((2f, 2f, -0.5f), (curve[0].outTangent, curve[1].inTangent, curve[1].outTangent));
		Assert.Equal((-2.25f, -2.25f), (curve[2].inTangent, curve[2].outTangent));
		Assert.Equal((-4f, 0f), (curve[3].inTangent, curve[3].outTangent));
		// The Smooth key in the middle keeps its mode and its -2.25 tangents when the linear ones
		// are updated.
		Assert.Equal(TangentMode.Smooth, KeyframeUtil.GetKeyTangentMode(curve[2], 1));
		var plain = new AnimationCurve(new Keyframe(1, 1, 10, 10), KeyframeUtil.GetNew(3, 5, TangentMode.Linear));
		plain.UpdateAllLinearTangents();
		// A plain Keyframe without tangent modes keeps its 10, 10 tangents, while the linear key
		// after it gets (5 - 1) / (3 - 1) = 2.
		Assert.Equal((10f, 10f, 2f), (plain[0].inTangent, plain[0].outTangent, plain[1].inTangent));
	}

	[Fact]
	public void SpineLookupsFindWhatTheyHoldAndNothingElse()
	{
		GameObject a = new GameObject("a");
		var bySlot = new AttachmentGOByNameBySlot();
		bySlot.add("arm", "sleeve", a);
		bySlot.add("arm", "glove", a);
		Assert.Same(a, bySlot.tryGetValue("arm", "glove"));
		Assert.Null(bySlot.tryGetValue("arm", "hat"));
		Assert.Null(bySlot.tryGetValue("leg", "sleeve"));
		// Adding the same slot and attachment name a second time throws ArgumentException. A
		// missing slot or attachment gives null.
		Assert.Throws<ArgumentException>(() => bySlot.add("arm", "glove", a));

		var sleeve = new SkinSlotAttachment { name = "sleeve" };
		var slot = new SkinSlot { attachments = new[] { sleeve } };
		Assert.Same(sleeve, slot["sleeve"]);
		var glove = new SkinSlotAttachment { name = "glove" };
		slot.attachments = new[] { sleeve, glove };
		// Replacing the attachments array is not seen until resetCache, so the lookup is cached.
		Assert.False(slot.containsAttachment("glove"));
		slot.resetCache();
		Assert.True(slot.containsAttachment("glove"));

		var renderer = new GameObject("hand").AddComponent<SpriteRenderer>();
		var go = new SkinSlotGO { innerSprites = new[] { renderer } };
		// spriteByName is keyed by each renderer's GameObject name. It still holds one entry after
		// innerSprites is emptied, so it too is cached.
		Assert.Same(renderer, go.spriteByName["hand"]);
		go.innerSprites = new SpriteRenderer[0];
		Assert.Single(go.spriteByName);
		var attachment = new Attachment("sleeve", AttachmentType.region, a);
		Assert.Equal(("sleeve", AttachmentType.region, a), (attachment.name, attachment.type, attachment.gameObject));
	}
}
