/*
 * Holds this body frozen until "main char 2" touches it, then lets it fall under gravity with a
 * sound; reset puts it back frozen at its start.
 */
using UnityEngine;

public class ThutScript : MonoBehaviour, ITest 
{
	public AudioClip activeClip;
	private Vector3 startpoint;
	// Use this for initialization
	void Start () {
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D other) 
	{
		if(other.gameObject.name=="main char 2")
		{
			rigidbody2D.isKinematic=false;
			rigidbody2D.gravityScale=1;
			audio.PlayOneShot(activeClip);
		}
	}
	public void reset(){
		transform.position=startpoint;
		rigidbody2D.gravityScale=0;
		rigidbody2D.isKinematic=true;
		// Velocity is cleared so leftover falling speed doesn't carry over.
		rigidbody2D.velocity=new Vector3(0,0,0);
		transform.localEulerAngles =new Vector3(0, 0, 0);
		transform.rotation=Quaternion.Euler(0,0,0);
		
	}
}
