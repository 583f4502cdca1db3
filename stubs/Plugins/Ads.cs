// Stand-in for the ad plug-in (SA_Singleton, UM_AdManager, GoogleMobileAd). Ad services are not
// rebuilt: no ad is shown; the calls are remembered so that they can be checked.
using UnityEngine;

/// <summary>The one object of type T, found in the scene or made, kept across scene loads.</summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	/// <summary>How many times Init was called, and how many interstitial ads were asked for.</summary>
	public int inits, interstitialsAsked;
	public bool IsInited => inits > 0;
	public void Init() => inits++;
	public void StartInterstitialAd() => interstitialsAsked++;
}

public static class GoogleMobileAd
{
	public static string androidUnitId, iosUnitId, wp8UnitId;
	public static void SetInterstisialsUnitID(string android, string ios, string wp8)
	{
		androidUnitId = android;
		iosUnitId = ios;
		wp8UnitId = wp8;
	}
}
