using UnityEngine;

/// <summary>
/// Moves the scene spider to its finish point two seconds after the player first arrives.
/// </summary>
public class doneMoveScript : MonoBehaviour {
	[SerializeField]
	public spiderScene5Script spider;
	bool isActive;
	// Use this for initialization
	void Start () {
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		// isActive is never cleared, so this fires once per scene load.
		if (other.gameObject.name == "main char 2" && !isActive) {
			Invoke("doneMove",2);
			isActive = true;
		}
	}

	void doneMove() {
		spider.doneMove();
	}
}
