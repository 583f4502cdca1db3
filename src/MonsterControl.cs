using UnityEngine;

/// <summary>
/// The monster the eyes turn: walks the way it faces, stops, and fires.
/// </summary>
public class MonsterControl : MonoBehaviour {
	public float speed = 2;
	Animator anim;

	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}

	public void setRight(bool isRight) {
		Vector3 s = transform.localScale;
		s.x = isRight ? Mathf.Abs(s.x) : -Mathf.Abs(s.x);
		transform.localScale = s;
		rigidbody2D.velocity = new Vector2(isRight ? speed : -speed, 0);
	}

	public void stopMove() {
		rigidbody2D.velocity = Vector2.zero;
	}

	public void fire() {
		anim.SetTrigger("fire");
	}
}
