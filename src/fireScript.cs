using UnityEngine;

public class fireScript : MonoBehaviour 
{
	
	// Use this for initialization
	
	void Start () 
	{
		// Turned 90 degrees and sent left at 7 units per second.
		transform.rotation=Quaternion.Euler(0,0,90);
		rigidbody2D.velocity=new Vector3(-7, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
		if (other.gameObject.tag == "char") 
		{
			// Touching anything tagged "char" stops the fire and hands it to physics.
			rigidbody2D.velocity=new Vector3(0, 0, 0);
			rigidbody2D.isKinematic=false;
			
		}
	}
}
