/*
 * Static helpers that show and hide the PopUp preloader.
 */
using UnityEngine;
using WP8PopUps;

public class WP8NativeUtils
{
	public WP8NativeUtils()
	{
	}



	public static void ShowPreloader() {
		PopUp.ShowPreLoader(100);
	}

	public static void HidePreloader() {
		PopUp.HidePreLoader();
	}
}
