/*
 * Raises this body by one unit once the char-tagged object passes gaiCP1's x, then holds it there.
 */
using UnityEngine;

public class Trap3_8Script : MonoBehaviour,ITest 
{
	private bool isActive,isActive2,isActive3;
	private Vector3 startpoint;
	
	
	// Use this for initialization
	void Start () {
		isActive=false;
		isActive2=false;
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The comparison is strict, so an equal x does not trigger; isActive limits the launch to
		// one.
		if(GameObject.FindWithTag("char").transform.position.x > GameObject.Find("gaiCP1").transform.position.x && isActive==false)
		{
			rigidbody2D.velocity=new Vector3(0,2,0);
			isActive=true;
		}
		// It stops one unit above start, about 0.5 s at speed 2.
		if(rigidbody2D.position.y>=startpoint.y+1 && isActive2==false)
		{
			rigidbody2D.velocity=new Vector3(0,0,0);
			isActive2=true;
		}
	
		
	}
	public void reset(){
		Debug.Log("ncl");
		transform.position=startpoint;
		isActive=false;
		isActive2=false;
		rigidbody2D.velocity=new Vector3(0,0,0);
	}
}
