using UnityEngine;

/// <summary>
/// Moves the object toward any held touch or the held mouse button; it never turns or jumps, and
/// turnSpeed is not read here.
/// </summary>
public class CharBehaviourScript : MonoBehaviour {
	
	public float moveSpeed = 5;	// how fast character moves
	public float turnSpeed = 360;	// character turning speed
	
	private Vector3 moveDirection = Vector3.zero;	// storage the direction character is moving

	void Start () {
		moveDirection = Vector3.right;	
	}
	
	// Update is called once per frame
	void Update () {
		
		// storage the current position
		Vector3 selfPosition = transform.position;
		
		// touch screen control
		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				Vector3 worldPosition = Camera.main.ScreenToWorldPoint(touch.position);
				// Direction from the hero to the pressed point, flattened to the screen plane so
				// the camera's depth does not shrink the step after normalizing.
				moveDirection = (worldPosition-selfPosition);
				moveDirection.z=0;
				moveDirection.Normalize();
				Vector3 target = moveDirection*moveSpeed+selfPosition;
				// Lerp with Time.deltaTime covers that fraction of a moveSpeed-long step, so 5
				// units at 60 fps moves about 0.083 units per frame.
				transform.position = Vector3.Lerp(selfPosition,target,Time.deltaTime);			
			}
		}
		
		// mouse click
		if(Input.GetButton("Fire1")){
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			moveDirection = (worldPosition-selfPosition);
			moveDirection.z=0;
			moveDirection.Normalize();
			Vector3 target = moveDirection*moveSpeed+selfPosition;
			transform.position = Vector3.Lerp(selfPosition,target,Time.deltaTime);
		}
				
	}
	
	
}
