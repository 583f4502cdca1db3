/*
 * Moves the character in the same way as the scene2 script: touch or a held Fire1 moves it toward
 * the pointer, flips it, jumps when the pointer is above world Y 1 and sets the run, jump and
 * stand flags. Start measures the camera's offset from the objects named nui_dai and moon. While
 * the camera follows X between 0 and 80, nui_dai is put back at its offset each frame. Collisions
 * and triggers with several tags call dieTree, which plays a sound, sets isDie and reloads scene3
 * after 3 seconds. Landing-type contacts clear isJumb so that the next jump can start.
 */
using UnityEngine;

public class CharBehaviourScript2 : MonoBehaviour {
	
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
	/// These are the camera position minus the object's position. Subtracting them from the camera
	/// later puts the object back on the same screen spot.
	/// </summary>
	public float offsetXCamera_Nui;
	public float offsetYCamera_Nui;
	public float offsetXCamera_Moon;
	public float offsetYCamera_Moon;
	
	private CharBehaviourScript2() {
		instance = this;
	}
	
	private static CharBehaviourScript2 instance;
	private bool isRight = true;
	public float speed = 1.0f / 100;//special character speed
	
	public static float posX=0;
	
	void Start () {	
		camera = (Camera)FindObjectOfType(typeof(Camera));
		moveDirection = Vector3.right;	
		posX = transform.position.x;
		camera.transform.rotation = Quaternion.Euler (0, 0, 0);
		isJumb = false;
		isDie = false;
		animator = gameObject.GetComponent<Animator> ();
		// GameObject.Find searches by name, so objects named nui_dai and moon must exist when
		// Start runs, or the transform access throws.
		offsetXCamera_Nui = camera.transform.position.x - GameObject.Find ("nui_dai").transform.position.x;
		offsetYCamera_Nui = camera.transform.position.y - GameObject.Find ("nui_dai").transform.position.y;
		offsetXCamera_Moon = camera.transform.position.x - GameObject.Find ("moon").transform.position.x;
		offsetYCamera_Moon = camera.transform.position.y - GameObject.Find ("moon").transform.position.y;
	}
	
	public static CharBehaviourScript2 GetInstance() 
	{
		if(instance == null)
		{
			instance = new CharBehaviourScript2();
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
				moveDirection = (worldPosition-selfPosition);
				moveDirection.z=0;
				
				moveDirection.Normalize();
				Vector3 target = moveDirection*moveSpeed+selfPosition;
				// Each touch lerps from the same selfPosition, so only the last active touch's
				// step remains.
				transform.position = Vector3.Lerp(selfPosition,target,Time.deltaTime);
				//if touch to change character direction
				if(moveDirection.x > 0.0f && !isRight)
				{
					// This flips the character only when its side changes; isRight tracks the
					// current facing.
					transform.Rotate (0.0f,180.0f,0.0f);
					isRight=true;
					
				}else if(moveDirection.x < 0.0f && isRight){
					
					transform.Rotate (0.0f,180.0f,0.0f);
					isRight = false;
					
					
				}
				
				// A jump replaces the velocity with jumpForce and only starts while isJumb is
				// false.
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
			Vector3 cameraCharPosition = new Vector3(transform.position.x,camera.transform.position.y,camera.transform.position.z);//storage camera position
			camera.transform.position = cameraCharPosition;
			// Example: the camera at x 10 with offsetXCamera_Nui 2 puts nui_dai at x 8; its z is
			// always set to 9.
			Vector3 pointBG1 = new Vector3 (camera.transform.position.x-offsetXCamera_Nui, camera.transform.position.y-offsetYCamera_Nui, 9.0f);
			// The name lookup here runs every frame while the camera follows.
			GameObject.Find ("nui_dai").transform.position = pointBG1;
		}
		
		
		// Past X 85, beyond where the camera stops, scene3 loads.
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
			// The mouse path zeroes Y, so a click moves the character only sideways; the jump test
			// still reads worldPosition.y.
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
			// With no Fire1 held and the character not in the air, the animator shows the stand
			// pose.
			animator.SetBool("isRun",false);
			animator.SetBool("isJump1",false);
			animator.SetBool("isStand",true);
		}
		
		// This is written every frame for getPosX; there is no early return here.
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
		Debug.Log ("dung cmnr ma");
		Debug.Log ("die");
		// This hides the sprite by flattening its Y scale and sets isDie without scheduling a
		// restart.
		transform.localScale = new Vector3 (1.0f, 0,1.0f);
		isDie = true;
	}
	public void dieTree()
	{
		// Repeat hits while dead return here, so the sound and the reload happen once.
		if(isDie)
			return;
		audio.PlayOneShot(dieClip);
		isDie = true;
		animator.SetBool("isStand",false);
		animator.SetBool("isRun",false);
		animator.SetBool("isDieTree",true);
		Invoke("restart",3.0f);
		
		
	}
	public void restart()
	{
		// This reloads scene3, the same scene the X 85 exit loads.
		Application.LoadLevel("scene3");
	}
	
	
	
	
	void OnCollisionEnter2D(Collision2D other)
	{
		
		// A bow kills only while bowScript.isStop is false; a bullet always reaches dieTree.
		if(other.gameObject.tag == "bow" && !bowScript.isStop){
			dieTree();
		}else if(other.gameObject.tag == "bullet"){
			dieTree();
		}
		
	}
	
	void OnCollisionStay2D (Collision2D coll) {
		// Standing on ground or on a bow ends the jump state.
		if(coll.gameObject.tag == "ground" || coll.gameObject.tag == "bow") {
			isJumb = false;
		}
	}
	void OnTriggerEnter2D(Collider2D other) 
	{
		
		// Tree trap, gai and fire kill. An arrow is matched when muiten.isStop is false but takes
		// no action. Buc, buc 2, buc 3, frog and rock count as landing.
		if(other.gameObject.tag == "tree trap" && !isDie){
			dieTree();
			
		}else if(other.gameObject.tag == "arrow" && !muiten.isStop){
			
		}else if(other.gameObject.tag == "gai"){
			dieTree();
		}else if(other.gameObject.tag == "fire"){
			dieTree ();
		}else if(other.gameObject.tag == "buc 2"){
			isJumb = false;
		}else if(other.gameObject.tag == "buc"){
			isJumb=false;
		}else if(other.gameObject.tag == "buc 3"){
			isJumb=false;
		}else if(other.gameObject.tag == "frog" || other.gameObject.tag == "rock"){
			isJumb=false;
		}
		
		
	}
	
}
