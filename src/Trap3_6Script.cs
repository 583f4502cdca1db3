/*
 * Drops this body at 3 units per second when a char-tagged object hits it. Once it reaches y 23.8
 * or below, it stops and snaps to testground's height.
 */
using UnityEngine;

public class Trap3_6Script : MonoBehaviour,ITest 
{
	public static bool isActive;
	public GameObject testground;
	private bool isActive2,isActive3;
	private Vector3 startpoint;
	
	// Use this for initialization
	void Start () 
	{
		isActive=false;
		isActive2=false;
		isActive3=false;
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// isActive2 latches the landing so the snap runs once until reset, and it also keeps later
		// hits from restarting the drop.
		if(rigidbody2D.position.y<=23.8 && isActive2==false){
			rigidbody2D.velocity=new Vector3(0,0,0);
			transform.position=new Vector3(transform.position.x,testground.transform.position.y,0);
			isActive2=true;

		}
		
		
	}
	void OnCollisionEnter2D (Collision2D other) {
		if(other.gameObject.tag=="char" && isActive2==false){
			rigidbody2D.velocity=new Vector3(0,-3,0);
		}
	}
	/// <summary>
	/// Restores the start position and clears the flags so the trap can fire again.
	/// </summary>
	public void reset(){
		transform.position=startpoint;
		isActive=false;
		isActive2=false;
		isActive3=false;
		rigidbody2D.velocity=new Vector3(0,0,0);
	}
}
