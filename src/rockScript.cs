/*
 * Publishes this object's x every frame in static posX for getPosX to read; the private
 * constructor and GetInstance keep a static instance.
 */
using UnityEngine;

public class rockScript : MonoBehaviour 
{
	private static rockScript instance=null;
	public static float posX;
	private rockScript()
	{
		instance=this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	public static rockScript GetInstance()
	{
		if(instance==null)
		{
			instance=new rockScript();
			Debug.Log("Need create an instance");
		}
		return instance;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		posX=transform.position.x;
	}
	
	void FixedUpdate () 
	{
	}
	
	public static float getPosX(){
		return posX;
	}
}
