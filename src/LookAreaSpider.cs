using UnityEngine;

/// <summary>
/// Sight zone: the player entering it tells the spider to shoot.
/// </summary>
public class LookAreaSpider : MonoBehaviour {
	public SpriderScript spiderScript;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "main char 2") {
			spiderScript.seeCharactor();
		}
	}
}
