/*
 * Pushes this body left with a force of 420 once "main char 2" passes the x of "trap 3", with a
 * sound. It kills the character on contact until it first touches "trap 3"; reset re-arms it at
 * its start.
 */
using UnityEngine;

public class trap5: MonoBehaviour,ITest 
{
	public AudioClip activeClip;
	private Vector2 moveForce;
	private GameObject trap4;
	private bool isActive;
	private bool isActive2;
	private Vector3 startpoint;
	// Use this for initialization
	void Start () 
	{
		moveForce = new Vector2(-420, 0);
		trap4=GameObject.Find("trap 3");
		isActive=false;
		// isActive2 starts true, so the trap is deadly until the "trap 3" collision turns that
		// off.
		isActive2=true;
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("main char 2").transform.position.x>trap4.transform.position.x && isActive==false)
		{
			audio.PlayOneShot(activeClip);
			
			Debug.Log("active");
			isActive=true;
			// The force is added in a single frame, guarded by isActive.
			rigidbody2D.AddForce(moveForce);
		}
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
		if(other.gameObject.name=="trap 3" && isActive2==true)
		{
			isActive2=false;
		}
		// Both checks run in the same call; after the "trap 3" hit, later contact with the
		// character is harmless.
		if(other.gameObject.name=="main char 2" && isActive2==true)
		{
			other.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}

	
	public void reset(){
		
		isActive=false;
		isActive2=true;
		transform.position=startpoint;
		// Velocity is cleared so the earlier push doesn't carry on after the reset.
		rigidbody2D.velocity=Vector3.zero;
	}
}
