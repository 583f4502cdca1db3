using UnityEngine;

/// <summary>
/// The clock is only hidden on death, so reset() can bring it back by reactivating it.
/// </summary>
public class ClockScript : MonoBehaviour, ITest {
	public GameObject particleDie;
	public GameObject bloodPlace;
	public GameObject player;
	public GameObject baysap;
	public AudioClip audioDie;
	// Use this for initialization
	void Start () {
		particleDie.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void die() {
		GameObject go = particleDie.Spawn(bloodPlace.transform.position);
		go.particleSystem.Play();
		gameObject.SetActive(false);
		// The sound plays after SetActive(false); whether it is heard depends on the AudioSource
		// on the object just disabled.
		audio.PlayOneShot(audioDie);
	}

	public void reset() {
		gameObject.SetActive(true);
	}
}
