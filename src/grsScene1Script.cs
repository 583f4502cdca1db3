/*
 * explosion hides the renderer and turns the collider into a trigger so things pass through. reset
 * shows it again, makes the collider solid, and restores the start position and rotation saved in
 * Start.
 */
using UnityEngine;

public class grsScene1Script : MonoBehaviour, ITest
{
	private Vector3 startpoint;
	private Quaternion rotation;


	// Use this for initialization
	void Start ()
	{
		startpoint = transform.position;
		rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void explosion() {
		gameObject.GetComponent<Renderer>().enabled = false;
		collider2D.isTrigger = true;
	}

	#region ITest implementation

	public void reset ()
	{
		gameObject.GetComponent<Renderer>().enabled = true;
		collider2D.isTrigger = false;
		transform.position = startpoint;
		transform.rotation = rotation;
	}

	#endregion
}
