using UnityEngine;

public class Trap3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void LaunchProjectile()
	{
		rigidbody2D.isKinematic=false;
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
		Debug.Log("OnCollisionEnter2D with object has tag = " + other.gameObject.tag);
		if(other.gameObject.tag.Equals("char"))
		{
			// Touching the hero releases the body to physics 0.8 seconds later, and each touch
			// queues another call.
			Invoke("LaunchProjectile", 0.8f);
		}
	}
}
