using UnityEngine;

/// <summary>
/// Raises the linked animation when an object named "box" enters.
/// </summary>
public class Key1Script : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("box")) {
			anim.SetTrigger("up");
		}
	}
}
