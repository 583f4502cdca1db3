/*
 * Drives a one-shot lift. On entry by the main character, it turns off the character's control,
 * parents the character here, triggers "down" and hides obj. freeChar restores X following and
 * control, unparents the character, and clears isAc so later entries do nothing.
 */
using UnityEngine;

public class CauThang2Control : MonoBehaviour {
	Animator anim;
	public MainCharControl charControl;
	public FollowScript followScript;
	public GameObject obj;
	bool isAc;
	// Use this for initialization
	void Start () {
		isAc = true;
		anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void freeChar() {
		followScript.setFollowAxis(FollowScript.FollowAxis.X);
		charControl.resetControl();
		charControl.gameObject.transform.parent = null;
		isAc = false;
	}

	void OnCollisionEnter2D(Collision2D coll) {

	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("main char 2")) {
			if (isAc) {
				charControl.deActive();
				// Parenting makes the character ride along with this transform while its own
				// control is off.
				charControl.gameObject.transform.parent = transform;
				anim.SetTrigger("down");
				obj.SetActive(false);
			}
		}
	}

	void startAudioThangMay() {
		audio.Play();
	}
	
	void stopAudioThangMay() {
		audio.Stop();
	}
}
