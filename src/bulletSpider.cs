/*
 * Runs a pooled bullet. Touching "light" sends it left at 10 units per second. Touching ground
 * plays boomClip and returns it to the pool after 0.1 seconds. Touching the main character kills
 * the character.
 */
using UnityEngine;

public class bulletSpider : MonoBehaviour {
	public AudioClip boomClip;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// OnEnable runs on every activation, while Start runs only once, so each reuse gets the 20
	/// units per second rightward speed again.
	/// </summary>
	void OnEnable() {
		rigidbody2D.velocity = new Vector3(20, 0 , 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {

	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "light") {
			rigidbody2D.velocity = new Vector3(-10, 0, 0);
		}
		if (coll.gameObject.tag == "ground") {
			audio.PlayOneShot(boomClip);
			Invoke("destroyAfterSound",0.1f);
		} else if (coll.gameObject.name == "main char 2") {
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}

	void destroyAfterSound() {
		gameObject.Recycle();
	}
}
