using UnityEngine;

/// <summary>
/// Scene controller for this stage: hides the menu and controls, then moves on to stage4-5 once the
/// scene ends.
/// </summary>
public class Stage44Control : MonoBehaviour
{
	public AudioClip audio_yeah;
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

	/// <summary>
	/// The scene name is set before save so a reload resumes at stage4-5.
	/// </summary>
	void endCastScreen() {
		GameManager.instance.setSceneByName ("stage4-5");
		GameManager.instance.save ();
		Application.LoadLevel("stage4-5");
	}
	void playAudioYeah() {
		audio.PlayOneShot(audio_yeah);
	}
}
