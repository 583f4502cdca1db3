/*
 * Handles the trigger contacts of a blade linked to an AxeManScript, playing clipAudio each time.
 * Touching "main char 2" calls the character's dieTree. Touching "clock" kills both the axeman and
 * the clock. Touching a ground-tagged object spawns a pooled particle effect at bloodPlace.
 */
using UnityEngine;

public class AxeScript : MonoBehaviour {
	public GameObject particleDie;
	public GameObject bloodPlace;
	public AxeManScript axeman;
	public AudioClip clipAudio;
	// Use this for initialization
	void Start () {
		particleDie.CreatePool();
	}

	void Update () {

	}

	void OnCollisionEnter2D(Collision2D coll) {

	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "main char 2") {
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
			audio.PlayOneShot(clipAudio);
		}
		if (coll.gameObject.name == "clock") {
			axeman.die();
			coll.gameObject.GetComponent<ClockScript>().die();
			audio.PlayOneShot(clipAudio);
		}
		// These checks are separate ifs rather than else-ifs, so one contact can match more than
		// one case.
		if (coll.gameObject.tag == "ground") {
			GameObject go = particleDie.Spawn(bloodPlace.transform.position);
			go.particleSystem.Play();
			audio.PlayOneShot(clipAudio);
		}
	}
}
