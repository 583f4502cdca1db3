using UnityEngine;

/// <summary>
/// Kills "main char 2" each time it enters; the flag is set but never read here.
/// </summary>
public class deadTriggerScript : MonoBehaviour, ITest
{
	private bool isActive;
	// Use this for initialization
	void Start ()
	{
		isActive = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "main char 2") {
			isActive = true;
			// No isActive check, so every entry sends dieTree again.
			col.gameObject.SendMessage("dieTree");
		}
	}

	#region ITest implementation

	public void reset ()
	{
		isActive = false;
	}

	#endregion
}
