/*
 * Operates one eye of a pair. Opening plays a sound, animates, and turns the linked Eye2Control
 * and MonsterControl toward this eye's side. Closing turns them toward the other side. When the
 * main character touches an open eye, that eye closes and oppositeEye opens.
 */
using UnityEngine;

public class EyeControl : MonoBehaviour {
	public EyeControl oppositeEye;
	public Eye2Control eye2Control;
	public MonsterControl monsterControl;
	public Animator anim;
	public bool isOpen;
	public bool isRight;
	public AudioClip audio_open;
	// Use this for initialization
	void Start () {
		// anim is public, but it is always overwritten here with this object's own Animator.
		anim = gameObject.GetComponent<Animator>();
		if (isOpen) {
			setOpen(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		
	}

	public void setOpen(bool isOpen1) {
		if (isOpen1) {
			audio.PlayOneShot(audio_open);
			anim.SetTrigger("open");
			if (isRight) {
				eye2Control.setToRight(true);
				monsterControl.setRight(true);
			} else {
				eye2Control.setToRight(false);
				monsterControl.setRight(false);
			}
		} else {
			// For a right eye, closing points both linked objects left: isRight true gives
			// setToRight(false) and setRight(false).
			anim.SetTrigger("close");
			if (isRight) {
				eye2Control.setToRight(false);
				monsterControl.setRight(false);
			} else {
				eye2Control.setToRight(true);
				monsterControl.setRight(true);
			}
		}
		isOpen = isOpen1;
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (isOpen && coll.gameObject.name == "main char 2") {
			setOpen(false);
			oppositeEye.setOpen(true);
		}
	}
}
