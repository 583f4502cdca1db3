/*
 * The first time an object named like the character enters, starts the linked platform rising at
 * one unit per second. reset restores its start position, stops it and rearms the trigger.
 */
using UnityEngine;

public class cauthangStage3Script : MonoBehaviour, ITest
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
		// Matched by name, not by reference.
		if (col.gameObject.name == character.name && isActive == false) {
			isActive = true;
			cauthang.rigidbody2D.velocity = new Vector3(0,1,0);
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
