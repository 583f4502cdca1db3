using UnityEngine;

/// <summary>
/// Moves this object after targetFollow, keeping the offset measured at Start and optionally
/// clamping to a rectangle. It can also glide to a point and then resume following.
/// </summary>
public class FollowScript : MonoBehaviour
{
		//this is a follow script. It follow the target
		//For examples: might be used for camera follow the character.
		//                            or even using with the bg and mid bg.

		//Target to follow
		public GameObject targetFollow;
		//Should we bounce the camera inside a rectangle bound.
		public float minX, maxX, minY, maxY;
		public bool isBound;//cho phep bien 
		public Vector3 temp;//dung de luu vi tri mong muon
		public Vector3 distance;//khoang cach tu vi tri dang co den vi tri mong muon
		private bool isMoving = false;
		private	Vector3 targetMove;
		private Vector3 moveDirection;
		public float moveSpeed=2;
		private Vector3 tempTarget;

		//vi tri follow
		public FollowAxis followAxis=FollowScript.FollowAxis.XY;
		public enum FollowAxis
		{
			X,
			Y,
			XY
		}
		public bool isActive = true;
		//so sanh camera hien tai so camera mong muon - fixed follow
		public bool isFixedFollow;
		public Transform fixedFollowPos;
		private Vector3 fixedCheckDist;
		public delegate void CallBack(); 
		private CallBack afterMove;
		//theo doi hoac khong theo doi besides isBound
		public bool isFollow=true;
		public Vector3 tempCheckPos;
		public Vector3 targetPos;
		//ngoai le - fixed follow
		public bool isFollow2 = false;
		//so sanh camera hien tai so camera mong muon - isfixed follow
		private float tempFixedCheck1, tempFixedCheck2;
		private float moveCheck1, moveCheck2;

		private bool isMoving2;
		private Vector3 targetPosition;
		private float speed;
		private string action;
		private bool isFlipper;

		void Start ()
		{ 
				// The gap measured here is kept every frame. For example, a target at x=5 and this
				// object at x=2 give distance.x=3.
				distance = targetFollow.transform.position - gameObject.transform.position;
				temp = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
				isMoving = false;
				if (isFixedFollow && !isFollow) {//neu trong game chi ton tai mot camera cho tung cau hinh chu khong co that nhieu
						fixedCheckDist = fixedFollowPos.position - gameObject.transform.position;
						tempCheckPos = gameObject.transform.position + fixedCheckDist;
						targetPos = targetFollow.transform.position;
						// The sign of this z tells which side of the line from the origin through
						// targetPos the checkpoint lies on. checkFixedFollow resumes following
						// when the sign flips.
						tempFixedCheck1 = Vector3.Cross (targetPos, tempCheckPos).z;
				} else if (isFixedFollow && isFollow) {
						fixedCheckDist = fixedFollowPos.position - gameObject.transform.position;
						distance = fixedCheckDist;
				}
		}

		void Update ()
		{
			//moveto
			if(isMoving2){
				// While the timed move runs, following, bounds and isActive are all skipped.
				MoveTowardsTarget(targetPosition,speed);
				return;
			}

			if (!isActive)
					return;
			if (isMoving) {
					tempTarget = moveDirection * moveSpeed + gameObject.transform.position;
					// Lerp with deltaTime as t moves a deltaTime share of the way to a point
					// moveSpeed units ahead. At speed 2 and 60 fps that is about 0.033 units per
					// frame.
					gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, tempTarget, Time.deltaTime);
					moveCheck2 = Vector3.Dot (targetMove - gameObject.transform.position, moveDirection);
					// A negative product means the sign flipped, so targetMove no longer lies
					// ahead: the object has passed it. This is the arrival test, not a distance
					// check.
					if (moveCheck1 * moveCheck2 < 0) {
							isMoving = false;
							// The offset is measured again here so following resumes from the new
							// spot instead of snapping back.
							resetDistance ();
							if (afterMove != null) {
									afterMove ();
									// The callback runs once per move.
									afterMove = null;
							}
					}
					return;
			} else {
					if (isFixedFollow) {
							fixedFollow ();
					} else {
							follow ();
					}
			}
			// Checked before the clamp below, which would keep temp inside the bounds.
			checkFixedFollow ();
			if (isBound) {
					switch (followAxis) {
					case FollowAxis.XY:
							// Only the followed axes are clamped, and the clamp is applied to the
							// desired position before it is written.
							temp.x = temp.x > minX ? temp.x : minX;
							temp.x = temp.x < maxX ? temp.x : maxX;
							temp.y = temp.y > minY ? temp.y : minY;
							temp.y = temp.y < maxY ? temp.y : maxY;
							break;
					case FollowAxis.X:
							temp.x = temp.x > minX ? temp.x : minX;
							temp.x = temp.x < maxX ? temp.x : maxX;
							break;
					case FollowAxis.Y:
							temp.y = temp.y > minY ? temp.y : minY;
							temp.y = temp.y < maxY ? temp.y : maxY;
							break;
					}
			}
			// temp is written every frame even when not following, so the object holds its last
			// desired position.
			gameObject.transform.position = temp;
		}
		//ap dung he quy chieu
		private void fixedFollow ()
		{
				if (isFollow)
						follow ();
		}

		private void follow ()
		{
				if (!isFollow)
						return;
		
				switch (followAxis) {
				case FollowAxis.XY:
						// z is never changed here, so the object keeps its depth.
						temp.x = targetFollow.transform.position.x - distance.x;
						temp.y = targetFollow.transform.position.y - distance.y;
						break;
				case FollowAxis.X:
					temp.x = targetFollow.transform.position.x - distance.x;
					break;
				case FollowAxis.Y:
						temp.y = targetFollow.transform.position.y - distance.y;
						break;
				}
		}

		private void checkFixedFollow ()
		{
				if (!isFixedFollow)
						return;
		
				tempCheckPos = gameObject.transform.position + fixedCheckDist;
				targetPos = targetFollow.transform.position;

				if (isBound && isFollow) {
						switch (followAxis) {
						case FollowAxis.XY:
								// Leaving the bounds stops following and records which side of the
								// checkpoint the target is on at that moment.
								if (temp.x < minX || temp.x > maxX || temp.y < minY || temp.y > maxY) {
										isFollow = false;
								}
								break;
						case FollowAxis.X:
								if (temp.x < minX || temp.x > maxX) {
										isFollow = false;
								}
								break;
						case FollowAxis.Y:
								if (temp.y < minY || temp.y > maxY) {
										isFollow = false;
								}
								break;
						}
						if (!isFollow)
								tempFixedCheck1 = Vector3.Cross (targetPos, tempCheckPos).z;//tich co huong
				}
				if (!isFollow) {
						tempFixedCheck2 = Vector3.Cross (targetPos, tempCheckPos).z;
						// Following resumes only once the target crosses to the other side of that
						// line. The offset then becomes fixedCheckDist.
						if (tempFixedCheck1 * tempFixedCheck2 < 0) {
								isFollow = true;
								distance = fixedCheckDist;
						}
				}
		}
		//Giai quyet moveTo
		public void setMoveTo (Vector3 target)
		{
			targetMove = target;

			moveDirection = targetMove - gameObject.transform.position;//vector giua diem muon di den va diem hien tai
			// z is dropped so normalizing gives a unit step in the x/y plane.
			moveDirection.z = 0;
			moveDirection.Normalize();
			isMoving = true;
			// The side is recorded now, and Update ends the move when it flips.
			moveCheck1 = Vector3.Dot (targetMove - gameObject.transform.position, moveDirection);
		}
		public void setMoveBy (Vector3 delta)
		{
				// The delta is taken from the current position.
				targetMove = gameObject.transform.position + delta;
				setMoveTo (targetMove);
		}
		public void setFollowAxis (FollowAxis axis)
		{
				followAxis = axis;
		}

		public void setMoveSpeed (float speed)
		{
				moveSpeed = speed;
		}
		public void resetDistance ()
		{
		distance = targetFollow.transform.position - gameObject.transform.position;
		temp = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
		Debug.Log("distance: "+distance);
		Debug.Log("isFollow2: "+isFollow2);
				// With isFollow2 the x offset is zero, so following puts the object on the
				// target's x.
				if (isFollow2)
					distance=new Vector3(0,distance.y,distance.z);//camera not move
		Debug.Log("distance 2: "+distance);
		}
		public void setCallAfterMove (CallBack callBackFtn)
		{
				afterMove = callBackFtn;
		}
	//dieu kien0 -> x; dieu kien1 -> y; dieu kien(other)->x,y
		private FollowAxis intToAxis (int i)
		{
				switch (i) {
				case 0:
						return FollowAxis.X;
				case 1:
						return FollowAxis.Y;
				}
				return FollowAxis.XY;
		} 
	
	//di chuyen object den vi tri target voi toc do speed
	
	public void setMoveTo(Vector3 target,float speed, string action)
	{
		this.action=action;
		this.targetPosition=target;
		this.speed=speed;
		// isFlipper is cleared so the action fires once on arrival.
		isMoving2=true;
		isFlipper=false;
	}
	
	//hàm di chuyển
	private void MoveTowardsTarget(Vector3 targetPosition, float speed)
	{
		//vị trí hiện tại của object
		Vector3 currentPosition = transform.position;
		//Nếu khoảng cách giữa đích đến và vị trí hiện tại xa hơn 0.1 thì tiếp tục "nội suy" vị trí object
		targetPosition.z=currentPosition.z;
		// Only x is chased, since y and z are copied from the current position.
		targetPosition.y=currentPosition.y;
		if (Vector3.Distance(currentPosition, targetPosition) > 0.1f)
		{
			Vector3 directionOfTravel = targetPosition - currentPosition;
			//làm cho nó "tiêu chuẩn hóa" (làm cho nó có độ dài là một đơn vị)
			directionOfTravel.Normalize();
			//làm cho object liên tục di chuyển hướng về đích khoảng speed x (1/s)
			transform.Translate(
				directionOfTravel.x * speed*Time.deltaTime,
				directionOfTravel.y * speed*Time.deltaTime,
				directionOfTravel.z * speed*Time.deltaTime,
				Space.World);
		}else if(!isFlipper){
			isFlipper=true;
			// The named method on this component is called once, and isFlipper stops it from
			// repeating every frame.
			Invoke(action,0);
		}
	}
	//kich hoat co
	public void flipper(){
		// This needs an object named "flipper" with FlipperScript. One second later the object
		// glides back to the target.
		GameObject.Find("flipper").GetComponent<FlipperScript>().onFlipper();
		Invoke("backToCharactor",1);
	}
	
	//tro ve nhan vat
	private void backToCharactor(){
			// Arriving calls closeMoving2, which hands control back to the normal follow logic.
			setMoveTo(targetFollow.transform.position,10,"closeMoving2");
	}
	private void closeMoving2(){
		isMoving2=false;
	}
}
