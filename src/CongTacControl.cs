using UnityEngine;

/// <summary>
/// A switch, pressed by the player or the head, that turns off the trap animation.
/// </summary>
public class CongTacControl : MonoBehaviour {
	Animator anim;
	public Animator anim_baysap;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		// The "off" trigger is set on every hit, not just the first.
		if (coll.gameObject.name.Equals("main char 2") || coll.gameObject.name.Equals("head")) {
			anim.SetTrigger("turnOn");
			anim_baysap.SetTrigger("off");
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {

	}
}
