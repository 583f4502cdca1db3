/*
 * Moves a 2D character toward each held touch or a held Fire1 button, flips it to face the way it
 * moves, and jumps when the pointer is above world Y 1. Each frame Update reads the input, moves
 * the character by a Lerp step and sets the Animator's run, jump and stand flags. It also makes
 * the camera follow X between 0 and 80, loads scene3 past X 85 and calls dieTree below Y -3.5.
 * isJumb is set on a jump and cleared by contact with objects tagged ground; isDie, set by die or
 * dieTree, stops movement input.
 */
using UnityEngine;

public class CharBehaviourScript1 : MonoBehaviour {

	public float moveSpeed = 5;	// how fast character moves
	public float turnSpeed = 360;	// character turning speed
	private Vector3 moveDirection = Vector3.zero;	// storage the direction character is moving
	public Vector3 jumpForce = new Vector3(0,2,0);
	public Vector3 moveRightForce = new Vector3(1,0,0);
	public AudioClip dieClip;
	public AudioClip jumpClip;
	public Transform target1;
	public Camera camera;
	public bool isJumb;
	public bool isDie;
	protected Animator animator;  
	
	/// <summary>
	/// This runs whenever Unity constructs the component, so instance holds the one constructed
	/// most recently.
	/// </summary>
	private CharBehaviourScript1() {
		instance = this;
	}

	private static CharBehaviourScript1 instance;
	private bool isRight = true;
	public float speed = 1.0f / 100;//special character speed

	/// <summary>
	/// Written in Start and at the end of each Update that does not end in a death, and read
	/// through getPosX.
	/// </summary>
	public static float posX=0;
	
	void Start () {	
		// The camera found here is the one the follow code moves; ScreenToWorldPoint below uses
		// Camera.main instead.
		camera = (Camera)FindObjectOfType(typeof(Camera));
		moveDirection = Vector3.right;	
		posX = transform.position.x;
		camera.transform.rotation = Quaternion.Euler (0, 0, 0);
		isJumb = false;
		isDie = false;
		animator = gameObject.GetComponent<Animator> ();
	}

	public static CharBehaviourScript1 GetInstance() 
	{
		if(instance == null)
		{
			instance = new CharBehaviourScript1();
			Debug.Log("Need create an instance");
		}
		
		return instance;
	}

	void OnMouseDrag () {
		Debug.Log ("clgt");
	}

	// Update is called once per frame
	void Update () {
		// storage the current position
		
		Vector3 selfPosition = transform.position; 
		
		

		// touch screen control
		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && !isDie){
				Vector3 worldPosition = Camera.main.ScreenToWorldPoint(touch.position);
				// Each touch starts from the same selfPosition, so only the step for the last
				// active touch remains, and the mouse branch can overwrite it again.
				moveDirection = (worldPosition-selfPosition);
				moveDirection.z=0;
				
				moveDirection.Normalize();
				Vector3 target = moveDirection*moveSpeed+selfPosition;
				// Lerp with Time.deltaTime covers that fraction of the way to a target moveSpeed
				// units off, e.g. 5 × 1/60 ≈ 0.083 units per frame at 60 fps.
				transform.position = Vector3.Lerp(selfPosition,target,Time.deltaTime);
				//if touch to change character direction
				if(moveDirection.x > 0.0f && !isRight)
				{
					// Rotating 180° about Y mirrors the character; isRight makes the flip happen
					// only on a change of side, and an x of exactly 0 keeps the current facing.
					transform.Rotate (0.0f,180.0f,0.0f);
					isRight=true;
					
				}else if(moveDirection.x < 0.0f && isRight){
					
					transform.Rotate (0.0f,180.0f,0.0f);
					isRight = false;
					
					
				}

				// A pointer above world Y 1 starts a jump only while grounded; the velocity is
				// replaced by jumpForce, not added to.
				if(worldPosition.y > 1.0f && !isJumb){
					isJumb = true;
					rigidbody2D.velocity = jumpForce;
					animator.SetBool("isRun",false);
					animator.SetBool("isJump1",true);
					animator.SetBool("isStand",false);
					audio.PlayOneShot(jumpClip,2);
				}else if(!isJumb){
					animator.SetBool("isJump1",false);
					animator.SetBool("isRun",true);
					animator.SetBool("isStand",false);

				}
			}
		}
		
		//change camera location when character move
		if(transform.position.x >= 0.0f && transform.position.x <= 80.0f)
		{
			// The camera copies only X and only within 0..80, so it stops at both level edges.
			Vector3 cameraCharPosition = new Vector3(transform.position.x,camera.transform.position.y,camera.transform.position.z);//storage camera position
			camera.transform.position = cameraCharPosition;
			
		}
		
		
		if(transform.position.x >= 85.0f)
		{
			Application.LoadLevel("scene3");
		}
		
		
		// mouse click
		if(Input.GetButton("Fire1") && !isDie){
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			//storage the direction character is moving
			moveDirection = (worldPosition-selfPosition);
			moveDirection.z=0;
			// Unlike the touch path, Y is zeroed too, so a click moves the character purely
			// sideways at full speed; worldPosition keeps its Y for the jump test.
			moveDirection.y = 0;
			
			moveDirection.Normalize();
			Vector3 target = moveDirection*moveSpeed+selfPosition;
			transform.position = Vector3.Lerp(selfPosition,target,Time.deltaTime);
			//if touch to change character direction
			if(moveDirection.x > 0.0f && !isRight)
			{
				transform.Rotate (0.0f,180.0f,0.0f);
				isRight=true;
				
			}else if(moveDirection.x < 0.0f && isRight){
				
				transform.Rotate (0.0f,180.0f,0.0f);
				isRight = false;
				
				
			}
			//click to jump
			if(worldPosition.y > 1.0f && !isJumb){
				isJumb = true;
				rigidbody2D.velocity = jumpForce;
				animator.SetBool("isRun",false);
				animator.SetBool("isJump1",true);
				animator.SetBool("isStand",false);
				audio.PlayOneShot(jumpClip,2);
			}else if(!isJumb){
				animator.SetBool("isJump1",false);
				animator.SetBool("isRun",true);
				animator.SetBool("isStand",false);
			}

		}else if(!isJumb){
			animator.SetBool("isRun",false);
			animator.SetBool("isJump1",false);
			animator.SetBool("isStand",true);
		}
		
		// Falling below Y -3.5 is a death; the return leaves posX at the previous frame's X.
		if(transform.position.y < -3.5){
			dieTree();
			return;
		}

		posX = transform.position.x;
		
	}
	void FixedUpdate()
	{

	}

	public static float getPosX()
	{
		return posX;
	}

	public void die()
	{
		// A Y scale of 0 hides the sprite; no sound, animation or reload follows, unlike dieTree.
		transform.localScale = new Vector3 (1.0f, 0,1.0f);
		isDie = true;

	}
	public void dieTree()
	{
		// A hero already dead does not die again, so the sound and the reload come once.
		if(isDie)
			return;
		audio.PlayOneShot(dieClip);
		isDie = true;
		animator.SetBool("isStand",false);
		animator.SetBool("isRun",false);
		animator.SetBool("isDieTree",true);
		// restart runs 3 seconds later and reloads scene2.
		Invoke("restart",3.0f);

		
	}
	public void restart()
	{
		Application.LoadLevel("scene2");
	}		
	
	void OnCollisionEnter2D(Collision2D other)
	{
		
		
		
	}
	void OnTriggerEnter2D(Collider2D other) 
	{
		Debug.Log("OnTriggerEnter2D with object has name = " + other.gameObject.name);
		// A trigger tagged ground also ends the jump, as OnCollisionStay2D does for solid ground.
		if(other.gameObject.tag == "trap1" && !isDie){
			dieTree();
		}else if(other.gameObject.tag == "ground")
		{
			isJumb=false;
			
		}		
		
	}
	
	void OnCollisionStay2D (Collision2D coll) {
		// The flag is cleared on every physics step of ground contact, so a new jump can start
		// once the character has landed.
		if(coll.gameObject.tag == "ground") {
			isJumb = false;
		}
	}
	
}
