/*
 * Acts as a plate pressed by either key or the main character. A press sets "up" on the linked
 * anim and "down" on this object's own Animator, which Start fetches.
 */
using UnityEngine;

public class Key2Script : MonoBehaviour {
	public Animator anim;
	Animator anim2;
	// Use this for initialization
	void Start () {
		anim2 = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name.Equals("key_white") || coll.gameObject.name.Equals("key_black") || coll.gameObject.name.Equals("main char 2")) {
			anim.SetTrigger("up");
			anim2.SetTrigger("down");
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {

	}
}
