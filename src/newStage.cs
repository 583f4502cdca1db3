using UnityEngine;

/// <summary>
/// Trigger that shows the stage cut scene on every entry by "main char 2".
/// </summary>
public class newStage : MonoBehaviour
{
	public CastScreenStage2 castScreen;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name == "main char 2") {
			castScreen.gameObject.SetActive(true);
		}
	}
}
