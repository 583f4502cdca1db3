/*
 * Runs a skull trap. It starts its kill animation once, and on its first collision it freezes the
 * animation and opens boneLock's door. reset restores speed, rotation and both flags.
 */
using UnityEngine;

public class S4C3Skull : MonoBehaviour, ITest {
	Animator anim;
	Quaternion sRotate;
	bool isActive;
	bool isActive2;
	public S4C3Lock boneLock;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
		sRotate = transform.rotation;
	}

	public void reset() {
		anim.speed = 1;
		transform.rotation= sRotate;
		anim.SetBool("isKill",false);
		isActive = false;
		isActive2 = false;
	}
	
	public void startKill() {
		if (!isActive) {
			anim.SetBool("isKill",true);
			isActive = true;
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		// isActive2 makes the collision handling run only once until reset.
		if (isActive2) return;
		if (coll.gameObject.name == "main char 2") {
			Debug.Log("va cham nguoi");
			isActive2 = true;
			anim.speed = 0;
			openDoor();
		} else {
			Debug.Log ("va cham box");
			isActive2 = true;
			openDoor();
			anim.speed = 0;
			// Any object other than the main character is made kinematic, so physics no longer
			// moves it after the hit.
			coll.gameObject.rigidbody2D.isKinematic = true;
		}
	}

	void openDoor () {
		boneLock.opendoor();
	}
}
