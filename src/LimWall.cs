using UnityEngine;

/// <summary>
/// An invisible boundary that kills the player on entry.
/// </summary>
public class LimWall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("main char 2")) {
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}
}
