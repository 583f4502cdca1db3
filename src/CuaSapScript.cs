using UnityEngine;

/// <summary>
/// Plays the trap-door sound, called by name from an animation event.
/// </summary>
public class CuaSapScript : MonoBehaviour {
	public AudioClip audioCuaSap;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void playAudio() {
		audio.PlayOneShot(audioCuaSap);
	}
}
