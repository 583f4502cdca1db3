/*
 * Holds the character from the first frame by turning off its control and setting XY camera
 * following. freeChar switches back to X following, restores control and unparents the character.
 */
using UnityEngine;

public class CauThangControl : MonoBehaviour {
	public FollowScript followScript;
	public MainCharControl charControl;
	// Use this for initialization
	void Start () {
		charControl.deActive();
		followScript.setFollowAxis(FollowScript.FollowAxis.XY);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void freeChar() {
		followScript.setFollowAxis(FollowScript.FollowAxis.X);
		charControl.resetControl();
		// Setting parent to null stops the character from moving with whatever held it.
		charControl.gameObject.transform.parent = null;
	}

	void startAudioThangMay() {
		audio.Play();
	}
	
	void stopAudioThangMay() {
		audio.Stop();
	}
}
