/*
 * Persistent back button. Awake keeps the object across scene loads and records the scene active
 * at that time. OnGUI shows a green Back button in any other scene, and pressing it reloads that
 * first scene.
 */
using UnityEngine;

public class WP8NativePreviewBackButton : WPNFeaturePreview {

	private string initalSceneName = "scene";
	
	public static WP8NativePreviewBackButton Create () {
			return new GameObject("BackButton").AddComponent<WP8NativePreviewBackButton>();
	}

	void Awake() {
		DontDestroyOnLoad(gameObject);
		initalSceneName = Application.loadedLevelName;
	}

	void OnGUI() {
		float buttonWidth = 120f;
		
		// With a width of 120, x is the screen width minus 144, y is 24 and the height is 48.
		float x = Screen.width - buttonWidth * 1.2f;
		float y = buttonWidth * 0.2f;

		if(!Application.loadedLevelName.Equals(initalSceneName)) {
			Color c = GUI.color;
			GUI.color = Color.green;
			if(GUI.Button(new Rect(x, y, buttonWidth, buttonWidth * 0.4f), "Back")) {
				Application.LoadLevel(initalSceneName);
			}
			GUI.color = c;
		}

	}
}
