/*
 * On the character's first trigger entry, freezes its control and sends the camera messages to
 * follow on both axes and move to the character's position. The camera is given afterMove1 as its
 * callback, and afterMove1 restores control.
 */
using UnityEngine;

public class cameraNext2Stage3Script : MonoBehaviour,ITest {
	private bool isActive;
	public GameObject character;
	public GameObject camera;
	// Use this for initialization
	void Start () {
		isActive=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name=="main char 2" && !isActive){
			character.SendMessage("deActive");
			isActive=true;
			camera.SendMessage("setFollowAxis",FollowScript.FollowAxis.XY);
			camera.SendMessage("setMoveTo",new Vector3(character.transform.position.x,character.transform.position.y,0));
			camera.SendMessage("setCallAfterMove",new FollowScript.CallBack(afterMove1));
		}
	}
	void afterMove1(){
		character.SendMessage("resetControl");
	}
	/// <summary>
	/// Clears isActive so the next entry runs the camera move again.
	/// </summary>
	public void reset(){
		isActive=false;
	}
}
