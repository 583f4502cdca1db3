using UnityEngine;

/// <summary>
/// A horn that kills the player on touch, with a sound.
/// </summary>
public class HornScript : MonoBehaviour {
	public AudioClip audio_clip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("main char 2")) {
			audio.PlayOneShot(audio_clip);
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}
}
