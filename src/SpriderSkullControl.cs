/*
 * Holds the spider's body. followPlayer forwards to sprider.followCharator. reset zeroes the
 * velocity, returns the body to its start and resets sprider. The audio methods start and stop
 * this object's AudioSource.
 */
using UnityEngine;

public class SpriderSkullControl : MonoBehaviour, ITest {
	public SpriderScript sprider;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void followPlayer() {
		sprider.followCharator();
	}

	public void reset() {
		rigidbody2D.velocity = Vector3.zero;
		gameObject.transform.position = startPos;

		sprider.reset();
	}

	public void playWalkAudio() {
		audio.Play();
	}

	public void pauseWalkAudio() {
		audio.Stop();
	}
}
