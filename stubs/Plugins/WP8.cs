// Stand-in for the Windows Phone native plug-in: WP8PopUps.PopUp, WPNFeaturePreview,
// WP8PurchaseCodes, WP8DialogResult and EventDispatcher. No native pop-up is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WP8PopUps
{
	public static class PopUp
	{
		/// <summary>Whether the native preloader shows.</summary>
		public static bool isPreLoaderShown;
		public static void ShowPreLoader(int timeout) => isPreLoaderShown = true;
		public static void HidePreLoader() => isPreLoaderShown = false;
	}
}

public class WPNFeaturePreview : MonoBehaviour { }

public enum WP8PurchaseCodes { SUCCEED, FAILED }

public enum WP8DialogResult { YES, NO }

/// <summary>Tells the listeners of an event name each time it is dispatched, with its data.</summary>
public class EventDispatcher : MonoBehaviour
{
	readonly Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();

	public void addEventListener(string eventName, Action<object> listener)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action<object>>();
		listeners[eventName].Add(listener);
	}

	public void dispatch(string eventName) => dispatch(eventName, null);
	public void dispatch(string eventName, object data)
	{
		if (listeners.TryGetValue(eventName, out List<Action<object>> list))
			foreach (Action<object> listener in list.ToArray()) listener(data);
	}
}
