/*
 * Switches a FollowScript to X or XY following when the main character enters this trigger.
 * isFollowX picks which axis.
 */
using UnityEngine;

public class CameraFollow45 : MonoBehaviour {
	public FollowScript followScript;
	bool isX;
	bool isXY;
	public bool isFollowX;
	// Use this for initialization
	void Start () {
		isX = false;
		isXY = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("main char 2")) {
			if (isFollowX) {
				// isX and isXY remember the mode this trigger last set, so repeated entries skip
				// calling setFollowAxis again.
				if (!isX) {
					isX = true;
					isXY = false;
					followScript.setFollowAxis(FollowScript.FollowAxis.X);
				} 
			} else {
				if(!isXY) {
					isXY = true;
					isX = false;
					followScript.setFollowAxis(FollowScript.FollowAxis.XY);		
				}
			}
		}
	}
}
