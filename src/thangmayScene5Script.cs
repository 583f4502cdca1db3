/*
 * Runs a lift that starts rising at 3 units per second with sound two seconds after Start or
 * reset, with the character's control off. Once pos reaches ground's height, it stops, goes
 * silent, sets X camera following and restores control.
 */
using UnityEngine;

public class thangmayScene5Script : MonoBehaviour, ITest {
	public GameObject ground;
	public GameObject pos;
	Vector3 startPos;
	bool isGoTop;
	public FollowScript camera;
	public MainCharControl character;
	// Use this for initialization
	void Start () {
		isGoTop = true;
		Invoke("move",2);
		startPos = transform.position;
		character.deActive();
	}

	void Update () {
		if (isGoTop) {
			// isGoTop makes this stop happen once per trip until reset sets it again.
			if (pos.transform.position.y >= ground.transform.position.y) {
				audio.Stop();
				isGoTop = false;
				rigidbody2D.velocity = Vector3.zero;
				camera.setFollowAxis(FollowScript.FollowAxis.X);
				character.resetControl();
			}
		}
	}

	void move() {
		rigidbody2D.velocity = new Vector3(0,3,0);		
		audio.Play();
	}

	public void reset() {
		rigidbody2D.velocity = Vector3.zero;
		isGoTop = true;
		Invoke("move",2);
		transform.position = startPos;
		character.deActive();
		camera.setFollowAxis(FollowScript.FollowAxis.XY);
	}
}
