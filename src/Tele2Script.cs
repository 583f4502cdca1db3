/*
 * Moves cuc1 when it enters this trigger, placing it 2.5 units left of tele1 on x while keeping
 * its own y and z.
 */
using UnityEngine;

public class Tele2Script : MonoBehaviour {
	public GameObject cuc1,tele1;
	private bool isActive;

	// Use this for initialization
	void Start () 
	{
		isActive=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D other) 
	{
		if(other.gameObject.Equals(cuc1)  && isActive==false)
		{
			Debug.Log("abc2");
			cuc1.rigidbody2D.transform.position=new Vector3(tele1.rigidbody2D.transform.position.x-2.5f,cuc1.rigidbody2D.transform.position.y,cuc1.rigidbody2D.transform.position.z);
		}
	}
}
