/*
 * Opens gates by key. A collision with "key_black" fires anim1 and anim2, and a collision with
 * "key_white" fires anim3 and anim4. Both cases play audio_clip.
 */
using UnityEngine;

public class GateScript : MonoBehaviour {
	
	public Animator anim1;
	public Animator anim2;
	public Animator anim3;
	public Animator anim4;

	public AudioClip audio_clip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name.Equals("key_black")) {
			audio.PlayOneShot(audio_clip);
			anim1.SetTrigger("fire");
			anim2.SetTrigger("fire");
		}
		if (coll.gameObject.name.Equals("key_white")) {
			audio.PlayOneShot(audio_clip);
			anim3.SetTrigger("fire");
			anim4.SetTrigger("fire");
		}
	}
}
