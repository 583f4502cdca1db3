/*
 * The first time an object named like the character enters, starts the linked platform rising at
 * one unit per second and sends deActive to the character. reset puts the platform back at its
 * start, stops it and rearms the trigger.
 */
using UnityEngine;

public class cauthang2Stage3Script : MonoBehaviour, ITest
{
	public GameObject character;
	public GameObject cauthang;

	private bool isActive;
	private Vector3 startpoint;
	// Use this for initialization
	void Start ()
	{
		isActive = false;
		startpoint = cauthang.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == character.name && isActive == false) {
			isActive = true;
			cauthang.rigidbody2D.velocity = new Vector3(0,1,0);
			character.SendMessage("deActive");
		}
	}


	#region ITest implementation
	public void reset ()
	{
		isActive = false;
		cauthang.transform.position = startpoint;
		cauthang.rigidbody2D.velocity = Vector3.zero;
	}
	#endregion
}
