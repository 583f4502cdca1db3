using UnityEngine;

public class FinishScene5 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "main char 2") {
			// Touching this trigger loads the next stage by scene name, so the scene must be in
			// the build settings.
			Application.LoadLevel("stage4-5");
		}
	}
}
