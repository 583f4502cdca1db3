/*
 * Chases the character once doneMove is called. It jumps to donemovepoint and clears its rotation,
 * then each frame moves toward the character at 3 units per second and flips to face it.
 */
using UnityEngine;

public class spiderScene5Script : MonoBehaviour {
	[SerializeField]
	GameObject character;
	[SerializeField]
	GameObject donemovepoint;
	Animator animator;
	Vector3 target;
	bool isSeeTarget;
	float step;

	Vector3 theScale;

	bool facingRight = true;
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
		isSeeTarget = false;
		// Start overrides the field's initial true, so the sprite counts as facing left.
		facingRight = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isSeeTarget) {
			// For example, with the character at x 5 and the spider at x 2 facing left, flip sets
			// facingRight and negates scale x.
			if (character.transform.position.x >= transform.position.x && !facingRight) {
				flip ();
			} else if (character.transform.position.x < transform.position.x && facingRight) {
				flip();
			}
			target = character.transform.position;
			// MoveTowards never overshoots, so the spider comes to rest on the character's
			// position instead of passing it.
			step = 3 * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position,target,step);
		}
	}

	void lookChar() {
		animator.SetTrigger("move");
	}
	
	public void doneMove() {
		isSeeTarget = true;
		gameObject.transform.position = donemovepoint.transform.position;
		gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
	}

	void flip () { 
		facingRight = !facingRight;
		theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
