/*
 * On the first trigger entry of "main char 2", freezes the character. If a camera is assigned, it
 * follows on X and moves to the character's position, and afterMove1 hands control back. reset
 * re-arms the zone.
 */
using UnityEngine;

public class cameraNextStage3Script : MonoBehaviour,ITest {

	public GameObject character;
	public GameObject camera;
	private bool isActive;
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
			Debug.Log ("cameraNextStage3Script");
			isActive=true;
			character.SendMessage("deActive");
            // Without a camera the character is still deactivated, and no callback is registered
            // here to restore its control.
            if(camera!=null){
			    camera.SendMessage("setFollowAxis",FollowScript.FollowAxis.X);
			    camera.SendMessage("setMoveTo",new Vector3(character.transform.position.x,character.transform.position.y,0));
			    camera.SendMessage("setCallAfterMove",new FollowScript.CallBack(afterMove1));}
		}
	}
	void afterMove1(){
		character.SendMessage("resetControl");
	}
	public void reset(){
		isActive=false;
	}
}
