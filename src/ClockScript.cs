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
		// The object's own AudioSource is now disabled, so the sound plays from a point instead.
		AudioSource.PlayClipAtPoint(audioDie, transform.position);
	}

	public void reset() {
		gameObject.SetActive(true);
	}
}
