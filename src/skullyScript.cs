/*
 * Spawns fire once, 2 units left of and 0.5 below itself with a sound, when CharBehaviourScript2's
 * x nears; a "buc 3"-tagged trigger plays a hit sound and launches it upward at 5.
 */
using UnityEngine;

public class skullyScript : MonoBehaviour 
{
	bool isActive;
	
	public AudioClip fireClip;
	public AudioClip hitClip;
	
	public GameObject fire;
	// Use this for initialization
	void Start () 
	{
		isActive=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Example: a skull at x 20 fires once CharBehaviourScript2's x exceeds 16, and only once.
		if(CharBehaviourScript2.getPosX()>(transform.position.x -4) && isActive ==false)
		{
			audio.PlayOneShot(fireClip);
			isActive=true;
			Vector3 firePosition= new Vector3(transform.position.x-2,transform.position.y-0.5F,0); 
			Instantiate(fire, firePosition, Quaternion.identity);
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag=="buc 3"){
			audio.PlayOneShot(hitClip);
			rigidbody2D.velocity=new Vector3(0,5,0);
			
			
		}
	}
}
