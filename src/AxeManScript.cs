/*
 * Runs a resettable enemy that turns around when it touches an object named "light". On death it
 * spawns a pooled particle effect at bloodPlace and hides itself. reset() returns it to its
 * starting spot, facing the original way, and shows it again.
 */
using UnityEngine;

public class AxeManScript : MonoBehaviour, ITest {
	public GameObject particleDie;
	public GameObject bloodPlace;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		particleDie.CreatePool();
	}

	void Update () {

	}

	void OnCollisionEnter2D(Collision2D coll) {
		
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "light") {
			// It turns only while scale x is positive, so later contacts with the light never turn
			// it back.
			if (transform.localScale.x > 0)
				flip();
		}
	}

	void flip() {
		Vector3 s = transform.localScale;
		s.x *= -1;
		transform.localScale =  s;
	}

	public void die() {
		GameObject go = particleDie.Spawn(bloodPlace.transform.position);
		go.particleSystem.Play();
		gameObject.SetActive(false);
	}

	public void reset() {
		transform.position = startPos; 
		if (transform.localScale.x < 0) 
			flip();
		gameObject.SetActive(true);
	}
}
