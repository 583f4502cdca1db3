using UnityEngine;

public class TriggerCameraScript : MonoBehaviour {
	public GameObject camera;
	public GameObject character;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col) {

		// Matches by name, so any object sharing the character's name also switches the camera to
		// follow X.
		if (col.gameObject.name == character.name){
			camera.SendMessage("setFollowAxis", FollowScript.FollowAxis.X);
		   }


	}
}
