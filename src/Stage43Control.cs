/*
 * Hides the menu and GUI on wake. endCastScreen records stage4-4 as the current scene, saves, and
 * loads it, and playAudioSomething plays one clip.
 */
using UnityEngine;

public class Stage43Control : MonoBehaviour
{
	public AudioClip audio_something;
	public GameObject menu;
	public GameObject gui;

	// Use this for initialization
	void Awake () {
		menu.SetActive (false);
		gui.SetActive (false);
	}
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void endCastScreen() {
		GameManager.instance.setSceneByName ("stage4-4");
		GameManager.instance.save ();
		Application.LoadLevel("stage4-4");
	}

	void playAudioSomething() {
		audio.PlayOneShot(audio_something);
	}
}
