/*
 * Drives the title scene through simulated frames, clicks, touches, mouse and key input to check
 * its buttons, ad set-up, quit key, rising balls and background music. Title builds what each
 * button test needs: a camera, a common object carrying CommonScripts with its Animator, and one
 * button with a 3 by 1 collider wired back to those scripts. The button name chosen by the test
 * decides which action fires. Timing is checked by advancing the clock in steps that bracket each
 * expected moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The title screen.</summary>
public class TitleScreenTests : SceneTest
{
	/// <summary>
	/// Sets quit when the engine sends OnApplicationQuit, giving the escape test a flag to assert
	/// on.
	/// </summary>
	class QuitProbe : MonoBehaviour
	{
		public bool quit;
		void OnApplicationQuit() => quit = true;
	}

	/// <summary>
	/// The button object takes the button argument as its name, and the assertions tie each name to
	/// an action: play loads a scene, while rate and moregame open URLs. Both objects are fully
	/// wired before Wake is called, so the controller's commonScripts reference is set before the
	/// objects start.
	/// </summary>
	static (CommonScripts, ButtonControler) Title(string button = "play")
	{
		Host.Reset("title");
		Cam();
		GameObject common = Obj("common");
		var scripts = Add<CommonScripts>(common, c => c.anim = Add<Animator>(common));
		GameObject go = Obj(button, 0, -1);
		// The collider spans x from -1.5 to 1.5 and y from -1.5 to -0.5 around the button at (0,
		// -1), so a touch at world (0, 1) misses it.
		Add<BoxCollider2D>(go).size = new Vector2(3, 1);
		var controler = Add<ButtonControler>(go, b => { b.name = button; b.anim = Add<Animator>(go); b.commonScripts = scripts; });
		Wake(common, go);
		return (scripts, controler);
	}

	[Fact]
	public void PlayLoadsScene1OneAndAHalfSecondsAfterTheClick()
	{
		var (common, play) = Title();
		// The appear flag is already set when Title returns, before any frame has run.
		Assert.True(common.anim.GetBool("appear"));
		Host.Frame();
		// One frame is enough for the ad manager to be initialised exactly once.
		Assert.Equal(1, SA_Singleton<UM_AdManager>.instance.inits);
		Assert.Equal("YOUR_INTERSTITIAL_AD_UNIT_ID", GoogleMobileAd.wp8UnitId);

		Click(play.gameObject);
		Assert.True(play.anim.GetBool("disappear"));
		// At 1.4 seconds the delay has not yet run out, so the title level is still loaded; the
		// extra 0.2 brings the total to 1.6, past 1.5.
		Host.Run(1.4f);
		Assert.Equal("title", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchOnTheButtonPressesItAndOneOffItDoesNothing()
	{
		var (_, rate) = Title("rate");
		// The first touch is at world (0, 1), off the collider, so no URL may be opened.
		Host.Touches(new Touch(Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0)), TouchPhase.Began));
		Host.Frame();
		Assert.Empty(Host.openedURLs);
		Host.Touches(new Touch(OnScreen(rate.gameObject), TouchPhase.Began));
		Host.Frame();
		// The press is held as Stationary for 0.1 seconds before the URL is expected.
		Host.Touches(new Touch(OnScreen(rate.gameObject), TouchPhase.Stationary));
		Host.Run(0.1f);
		Assert.Equal("https://www.facebook.com/examplegamepage", Host.openedURLs.Single());
		// With no touches left, two more seconds must still leave the title level loaded, so rate
		// does not switch scenes.
		Host.Touches();
		Host.Run(2);
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensItsUrl()
	{
		var (_, more) = Title("moregame");
		Host.Mouse(OnScreen(more.gameObject), true);
		Host.Run(0.1f);
		Assert.StartsWith("https://play.google.com/store/apps/developer", Host.openedURLs.Single());
	}

	[Fact]
	public void TheAdManagerIsInitialisedOnceAndEscapeQuits()
	{
		Title();
		// A second CommonScripts object is woken in the same scene. The init count stays at 1, so
		// the extra instance does not initialise the ad manager again.
		GameObject second = Obj("common 2");
		Add<CommonScripts>(second, c => c.anim = Add<Animator>(second));
		var probe = Add<QuitProbe>(Obj("probe"));
		Wake(second, probe.gameObject);
		Host.Frame();
		Assert.Equal(1, SA_Singleton<UM_AdManager>.instance.inits);
		Assert.False(probe.quit);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(probe.quit);
	}

	[Fact]
	public void ABallRisesFromBelowTheViewEveryFiveSecondsAndIsRecycledAboveIt()
	{
		Cam();
		GameObject ball = Host.Prefab("ball");
		ball.tag = "ball";
		Add<Rigidbody2D>(ball);
		Add<ballScript>(ball);
		GameObject creator = Obj("creator");
		Add<CreateBallScript>(creator, c => { c.ball = ball; c.ball2 = ball; });
		Wake(creator);
		Host.Frame();
		GameObject first = GameObject.Find("ball(Clone)");
		// On the first frame the ball appears just below y -5.98, with x within ±8.9, a small
		// up-and-right velocity and a scale from 0.5 to 1.
		Assert.InRange(first.transform.position.y, -6f, -5.98f);
		Assert.InRange(first.transform.position.x, -8.9f, 8.9f);
		Vector2 v = first.rigidbody2D.velocity;
		Assert.InRange(v.x, 0.2f, 0.5f);
		Assert.InRange(v.y, 0.1f, 0.5f);
		Assert.InRange(first.transform.localScale.x, 0.5f, 1f);

		float startX = first.transform.position.x;
		while (first.rigidbody2D.velocity.x > 0) Host.Frame();
		Assert.InRange(first.transform.position.x - startX, 0.98f, 1.02f);
		// Together with the frames already spent drifting, 4.5 more seconds reach the next spawn,
		// so two tagged balls exist.
		Host.Run(4.5f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("ball").Length);

		// Moving the ball to y 6.1, above the view, turns it off on the next frame, and the test
		// still holds the same object.
		first.transform.position = new Vector3(0, 6.1f, 1);
		Host.Frame();
		Assert.False(first.activeSelf);
	}

	[Fact]
	public void ARandomThemePlaysEachSecondOnlyWhenNoneIsPlaying()
	{
		GameObject go = Obj("theme");
		var source = Add<AudioSource>(go);
		var themes = new[] { Clip("a"), Clip("b") };
		Add<PlayTheme>(go, p => p.themes = themes);
		Wake(go);
		// Nothing plays at 0.9 seconds; by 1.1 seconds a clip from themes is playing.
		Host.Run(0.9f);
		Assert.False(source.isPlaying);
		Host.Run(0.2f);
		Assert.True(source.isPlaying);
		Assert.Contains(source.clip, themes);
		// Three more seconds add no plays while the clip is running. After Stop, a second play
		// starts within one second.
		Host.Run(3);
		Assert.Single(source.played);
		source.Stop();
		Host.Run(1);
		Assert.Equal(2, source.played.Count);
	}
}
