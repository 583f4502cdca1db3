using UnityEngine;

/// <summary>
/// Sight zone for the scene spider.
/// </summary>
public class sightScene5Script : MonoBehaviour {
	[SerializeField]
	spiderScene5Script spider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log("va cham");
		Debug.Log("other.gameObject.name " + other.gameObject.name);
		if (other.gameObject.name == "main char 2") {
			Debug.Log("nhin thay");
			// The method invoked here is empty, so entering has no effect past the logs.
			Invoke("doneMove",1);
		}
	}

	void lookChar() {
	}

	void doneMove() {
	}
}
