/*
 * Loops the player back through a repeated section. On first entry by the main character, it turns
 * off control, resets cp1, and moves the camera to the character's position minus its checkpoint
 * camera offset. Once that move ends, callbackAfterMove shifts the character and the camera left
 * by the gap between the two boxes, then restores control. isActive blocks any repeat until reset.
 */
using UnityEngine;

public class S4C3Repeat : MonoBehaviour, ITest {
	public GameObject firstBox;
	public GameObject dupFirstBox;
	public FollowScript cam;
	public MainCharControl control;
	public CharBehaviourScript3 character;
	public cp5Script cp1;
	float camHalfWidth;
	bool isActive;
	public float offsetX = 1.5f;
	// Use this for initialization
	void Start () {
		camHalfWidth = Camera.main.orthographicSize * Camera.main.aspect;
		Debug.Log("test: " + Vector3.Cross((new Vector3(20.0f, 0f, -10.0f)), (new Vector3(27, 0, -10))));
		
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (isActive) return;
		if (coll.gameObject.name == "main char 2") {
			control.deActive();
			cam.setMoveTo(character.gameObject.transform.position - character.distancecheckpointCamera);
			isActive = true;
			cp1.reset();
			cam.setCallAfterMove(callbackAfterMove);
		}
		
	}

	public void reset() {
		isActive = false;
	}

	void callbackAfterMove() {
		// For example, firstBox at x 20 and dupFirstBox at x 47 give deltaX 27. The character at x
		// 50 then moves to 23, and the camera moves by the same amount.
		float deltaX = dupFirstBox.transform.position.x - firstBox.transform.position.x;
		Vector3 tmp = control.transform.position;
		tmp.x -= deltaX;
		control.transform.position = tmp;
		tmp = cam.transform.position;
		tmp.x -= deltaX;
		cam.transform.position = tmp;
		// The follow script holds the spot it measured; measure again so it holds the new one.
		cam.resetDistance();
		control.resetControl();
		// Following stays off after the jump.
		cam.isFollow = false;
	}
}
