/*
 * Drops a trap when the main character enters its trigger while clock is still active, by making
 * its body non-kinematic. It kills the character on collision. reset moves it back to its start
 * and makes it kinematic again.
 */
using UnityEngine;

public class baysapScript : MonoBehaviour, ITest {
	Vector3 startPos;
	public GameObject clock;
	public AudioClip audio_sap;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "main char 2") {
			// Once the clock object is inactive in the hierarchy, entering never drops the trap.
			if (clock.activeInHierarchy) {
				rigidbody2D.isKinematic = false;
				audio.PlayOneShot(audio_sap);
			}
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.name == "main char 2") {
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}

	public void reset() {
		transform.position = startPos;
		rigidbody2D.isKinematic = true;
	}
}
