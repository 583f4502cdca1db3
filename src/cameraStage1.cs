/*
 * Keeps the camera's x on "main char 2" while the character is between -23 and 80, and pins it at
 * -23 when the character is further left.
 */
using UnityEngine;

public class cameraStage1 : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Example: a character at x 100 matches neither branch, so the camera keeps its last x.
		if(GameObject.Find("main char 2").transform.position.x>=-23 && GameObject.Find("main char 2").transform.position.x<=80)
		{
			Vector3 cameraPos=new Vector3(GameObject.Find("main char 2").transform.position.x, transform.position.y, transform.position.z);
			
			transform.position=cameraPos;
		}
			
		else if(GameObject.Find("main char 2").transform.position.x<-23)
		{
			transform.position=new Vector3(-23, transform.position.y, transform.position.z);
		}
	}
}
