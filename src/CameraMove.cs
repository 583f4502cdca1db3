using UnityEngine;


/// <summary>
/// Follows the target at a fixed offset, optionally clamped to bounds, unless a scripted move set
/// by setMoveTo is in progress.
/// </summary>
public class CameraMove : MonoBehaviour {
	
	public GameObject targetFollow;	
    Vector3 distance;
	Vector3 temp;
	
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public bool isBound;
	
	private float moveSpeed = 2;
	private bool isMoving;
	private Vector3 targetMove;
	private Vector3 moveDirection;
	private Vector3 tempTarget;
	// Use this for initialization
	void Start () {
		//Khoang cach camera voi nhan vat
        distance = targetFollow.transform.position - transform.position;		
		temp = new Vector3();
		temp.z = transform.position.z;
		isMoving = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving){	// neu dang bi day
			
			// Lerping toward a point moveSpeed ahead with factor deltaTime moves about moveSpeed
			// times deltaTime each frame.
			tempTarget = moveDirection*moveSpeed + transform.position;
			
			transform.position = Vector3.Lerp(transform.position, tempTarget, Time.deltaTime) ;
			
			// The move ends once the target no longer lies ahead along moveDirection.
			if(Vector3.Dot(targetMove - transform.position, moveDirection) <= 0){
				isMoving = false;
			}
		}else{		// neu ko di day thi follow the.
			temp.x = targetFollow.transform.position.x - distance.x;
			temp.y = targetFollow.transform.position.y - distance.y;
	   		// Clamps each axis into [min, max]; if min exceeds max the max wins.
	   		if (isBound)
			{
				temp.x = (temp.x > minX)? temp.x:minX;
				temp.x = (temp.x < maxX)? temp.x:maxX;
				temp.y = (temp.y > minY)? temp.y:minY;
				temp.y = (temp.y < maxY)? temp.y:maxY;
			}
			transform.position = temp;
		}
	}
	
	/// <summary>
	/// Only x and y are steered; z stays put so the camera keeps its depth.
	/// </summary>
	public void setMoveTo(Vector3 target){
		targetMove = target;
		moveDirection = targetMove - transform.position;
		moveDirection.z = 0;
		
		moveDirection.Normalize();
		isMoving = true;
	}
}
