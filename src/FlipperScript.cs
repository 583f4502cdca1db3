/*
 * Flashes a light object and moves the camera. onFlipper plays a sound and toggles light on and
 * off in 0.1 second steps. flipper, which is sent by name, moves the camera to this object two
 * seconds later.
 */
using UnityEngine;

public class FlipperScript : MonoBehaviour {
	public GameObject light;
	public AudioClip audioClip;
	public FollowScript cameraFollow;
	// Use this for initialization
	void Start () {
		light.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void flipper() {
		Debug.Log("Fliper in fliper");
		Invoke("moveCamera",2);
	}

	void moveCamera() {
		cameraFollow.setMoveTo(gameObject.transform.position,10,"flipper");
	}

	public void onFlipper() {
		audio.PlayOneShot(audioClip);
		// Five timed calls from 0 to 0.4 seconds run on, off, on, off, on, so the light ends
		// switched on.
		Invoke("openLight", 0);
		Invoke("closeLight", 0.1f);
		Invoke("openLight", 0.2f);
		Invoke("closeLight", 0.3f);
		Invoke("openLight", 0.4f);
	}

	void openLight() {
		light.SetActive(true);
	}

	void closeLight() {
		light.SetActive(false);
	}
}
