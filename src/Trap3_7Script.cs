/*
 * Raises this body by one unit when "main char 2" comes within 0.2 of its x, then holds it there.
 */
using UnityEngine;

public class Trap3_7Script : MonoBehaviour,ITest 
{
	private bool isActive;
	private bool isActive2;
	private Vector3 startpoint;
	
	void Start () 
	{
		isActive=false;
		isActive2=false;
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The character is looked up by name every frame; isActive makes the launch happen only
		// once.
		if(GameObject.Find("main char 2").transform.position.x>= transform.position.x -0.2f && isActive==false)
		{
			rigidbody2D.velocity=new Vector3(0,2,0);
			isActive=true;
		}
		// Example: with a start y of 4 it stops at 5, about half a second at speed 2.
		if(rigidbody2D.position.y>=startpoint.y+1 && isActive2==false)
		{
			rigidbody2D.velocity=Vector3.zero;
			isActive2=true;
		}
	}
	public void reset(){
		Debug.Log("reset lai coi");
		transform.position=startpoint;
		isActive=false;
		isActive2=false;
		rigidbody2D.velocity=Vector3.zero;
	}
}
