/*
 * Sets up the shared ad manager, registers the interstitial unit ID, plays the appear animation on
 * wake, and quits the app when Escape is pressed.
 */
using UnityEngine;

public class CommonScripts : MonoBehaviour
{
	private const string BANNER_ID = "YOUR_BANNER_AD_UNIT_ID";
	private const string FULL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public Animator anim;
	public static int adid;
	private bool isShowAd;

	// Use this for initialization
	void Start ()
	{
		// Guarded so reloading this scene does not init the shared manager a second time.
		if (!SA_Singleton<UM_AdManager>.instance.IsInited) {
			SA_Singleton<UM_AdManager>.instance.Init();
		}
		GoogleMobileAd.SetInterstisialsUnitID(FULL_ID, FULL_ID, FULL_ID);
	}

	void Awake ()
	{
		anim.SetTrigger("appear");
		isShowAd = false;
	}

	public void HideAdmob() {
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
