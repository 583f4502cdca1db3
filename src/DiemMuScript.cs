using UnityEngine;

/// <summary>
/// Trigger whose handler has no effect yet.
/// </summary>
public class DiemMuScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "main char 2") {

		}
	}
}
