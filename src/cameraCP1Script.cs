using UnityEngine;

public class cameraCP1Script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// Sets a constant upward speed of 3 units per second until stop is called.
	/// </summary>
	public void move(){
		rigidbody2D.velocity = new Vector3(0,3.0f,0.0f);
	}
	
	public void stop(){
		rigidbody2D.velocity = new Vector3(0,0,0);	
	}
}
