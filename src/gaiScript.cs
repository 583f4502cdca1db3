/*
 * Moves this body up and down: every second, starting at once, updown flips its vertical velocity
 * between 3 and -3.
 */
using UnityEngine;

public class gaiScript : MonoBehaviour 
{
	private bool isActive;
	private bool isUp;
	// Use this for initialization
	void Start () 
	{
		isActive=true;
		isUp=false;
		InvokeRepeating("updown", 0, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate ()
	{

	}
	
	void updown(){
		if(isActive)
		{
			if(isUp)
			{
				rigidbody2D.velocity=new Vector3(0,-3,0);
				isUp=false;
			}
			else
			{
				// The first call moves it up, because isUp starts false.
				rigidbody2D.velocity=new Vector3(0,3,0);
				isUp=true;
			}
		}
	}
	
	/// <summary>
	/// Cancels the cycle, halts the body and shifts it 5 units down.
	/// </summary>
	public void stop()
	{
		CancelInvoke("updown");
		rigidbody2D.velocity=new Vector3(0,0,0);
		transform.Translate(new Vector3(0, -5, 0));
	}
}
