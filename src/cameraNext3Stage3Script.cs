/*
 * Two trigger zones that share static state. A zone with isRight false shifts the camera right by
 * moveVector from the character. A zone with isRight true moves the camera back to the saved
 * camera-to-character offset. The static isCamRight allows each shift only when the camera is on
 * the other side. Both zones freeze the character first and restore control in afterMove1.
 */
using UnityEngine;

public class cameraNext3Stage3Script : MonoBehaviour {
    public GameObject character;
	public FollowScript camera;
	/// <summary>
	/// This field is static, so every instance in the scene shares it.
	/// </summary>
	private static bool isCamRight=false;
	public Vector3 moveVector;
    public bool isRight;

	private bool isActive;
	/// <summary>
	/// This field is also static. A left zone saves it just before shifting, and a right zone uses
	/// it to return the camera.
	/// </summary>
	private static Vector3 distance;
	// Use this for initialization
	void Start () {
		isActive=false;
		// Every instance's Start overwrites the shared offset, and the last one to run holds until
		// a left zone recomputes it on entry.
		distance=camera.gameObject.transform.position-character.transform.position;
		// This overwrites any moveVector set in the inspector. Example: orthographicSize 5 and
		// aspect 1.6 give 2.5 × 1.6 × 1.5 = 6, so moveVector is (6, 3, 0).
		moveVector=new Vector3((Camera.main.orthographicSize/2)*Camera.main.aspect*1.5f,3,0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name=="main char 2" && !isActive){
			isActive=true;
			if(!isRight)
			{
				// If the camera is already shifted right, nothing happens, and isActive stays true
				// until the character exits.
				if(isCamRight)
					return;
				isCamRight=true;
				character.SendMessage("deActive");
				distance=camera.transform.position-character.transform.position;
				camera.setFollowAxis( FollowScript.FollowAxis.X);
				camera.setMoveSpeed(5f);
				camera.setMoveTo(character.transform.position+moveVector);
				camera.setCallAfterMove(new FollowScript.CallBack(afterMove1));
			}else{
				if(!isCamRight)
					return;
				isCamRight=false;
				character.SendMessage("deActive");
				camera.setFollowAxis( FollowScript.FollowAxis.X);
				camera.setMoveSpeed(5f);
				camera.setMoveTo(character.transform.position+distance);
				camera.setCallAfterMove(new FollowScript.CallBack(afterMove1));

			}

		}
	}
	void afterMove1(){
		character.SendMessage("resetControl");
	}
	public void reset(){
		isActive=false;
	}
    public void OnTriggerExit2D(Collider2D col){
        // Leaving the trigger clears isActive, so entering again can trigger another move.
        isActive=false;
    }
}
