/*
 * Popup components that share a base holding title and message. Each Create makes a new
 * GameObject, adds the component, fills in the text and calls an empty init. The callbacks
 * dispatch "complete", with YES or NO for the dialog and no data for the message, then destroy the
 * object.
 */
using UnityEngine;

public class WP8Dialog : WP8PopupBase {
	
	
	public static WP8Dialog Create(string title, string message) {
		
		GameObject go = new GameObject("WP8Dialog");
		WP8Dialog popup = go.AddComponent<WP8Dialog>();
		popup.title = title;
		popup.message = message;
		
		popup.init();
		
		return popup;
	}

	public void init() {


	}

	public void OnOkDel() {
		dispatch("complete", WP8DialogResult.YES);
		Destroy(gameObject);
	}

	public void OnCancelDel() {
		dispatch("complete", WP8DialogResult.NO);
		Destroy(gameObject);
	}
}

public class WP8Message : WP8PopupBase {
	
	
	public static WP8Message Create(string title, string message) {
		
		GameObject go = new GameObject("WP8Message");
		WP8Message popup = go.AddComponent<WP8Message>();
		popup.title = title;
		popup.message = message;
		
		popup.init();
		
		return popup;
	}
	
	public void init() {
		
		
	}
	
	public void onPopUpCallBack() {
		dispatch("complete");
		Destroy(gameObject);
	}
}


public class WP8PopupBase: EventDispatcher {
	public string title;
	public string message;
	
}
