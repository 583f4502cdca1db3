/*
 * Handles the character's deaths, respawn at checkpoints and gravity flips. Update reverses
 * gravityScale and turns the body upside down whenever gravityChangeScript.isActive disagrees with
 * isGravityDown, and reports the change through SendMessage. dieTree, dieTree2 and dead4 play a
 * sound, set isDie, fire an animator trigger, call settrigger after 0.5 s and restart after 3 s.
 * restart moves the character, camera and backgrounds back to the last checkpoint, or reloads the
 * level if there is none. Entering a new checkpoint records these positions and saves them through
 * GameManager; loadLevelData reads them back one frame after Start.
 */
using UnityEngine;
using System.Collections;

public class CharBehaviourScript3 : MonoBehaviour {

	private enum MoveState {
		Stand,
		MLeft,
		MRight,
		Jumb
	}
	private enum Facing{
		Left,
		Right
	}
	/// <summary>
	/// This makes each instance start the load coroutine only once.
	/// </summary>
	private bool isLoad = false;

	public AudioClip dieClip;
	public AudioClip jumpClip;
	public GuiScript gui;
	public float moveSpeed = 5;	// how fast character moves
	public float turnSpeed = 360;	// character turning speed
	private Vector3 moveDirection = Vector3.zero;	// storage the direction character is moving
	public GameObject blockWall;
	public Vector2 jumbForce = new Vector3(0,2,0);
	public Vector3 jumbForce1 = new Vector3 (0, 2, 0);
	public Vector3 moveRightForce = new Vector3(1,0,0);
	public Transform target1;
	public Camera camera;
	private Vector3 startpointCMR;
	public Parallaxing parallax;
	public RepeatBG3 repeatBG;

	public bool isJumb;
	public bool isDie;
	public Animator animator;
	public bool isCameraChild = false;


	public static float posX;
	public static float posY;

	private float offsetY;
	private bool grounded = false;
	public Transform groundCheck;
	public LayerMask whatisGround;
	private MoveState moveState = MoveState.Stand;
	private Vector2 moveVeloR;
	private Vector2 moveVeloL;
	private Facing facing = Facing.Right;
	public GameObject trap3_3;
	public GameObject checkpoint;
	public Vector3 distancecheckpointCamera;
	public Vector3 checkpoint_pos_char;
	private FollowScript.FollowAxis _followAxis;
	public FollowScript follow;
	/// <summary>
	/// Being static, this is shared by all instances and outlives scene loads; Start resets it to
	/// true.
	/// </summary>
	public static bool isGravityDown = false;
	public CPManagerScript cps;
	private bool isRight = true;
	public float maxSpeed = 5f;
	private bool facingRight = true;
	private float groundRadius = 0.2f;
	/// <summary>
	/// Holds the X of the last dieTree or dead4 call, written even when the character is already
	/// dead.
	/// </summary>
	private float diePos;
	/// <summary>
	/// Holds the camera position saved at the current checkpoint and restored by restart.
	/// </summary>
	public Vector3 cpCamPos;

	public GameObject startPos;
	
	void Start () {	
		camera = (Camera)FindObjectOfType(typeof(Camera));
		moveDirection = Vector3.right;	
		posX = transform.position.x;
		camera.transform.rotation = Quaternion.Euler (0, 0, 0);
		isJumb = false;
		isDie = false;
		offsetY = 0.0f;
		// Start assumes normal gravity; if the switch is already active, the next Update flips the
		// character once.
		isGravityDown = true;

		moveState = MoveState.Stand;
		moveVeloR = new Vector2 (0, 0);
		moveVeloL = new Vector2 (0, 0);
		moveVeloR.x = maxSpeed;
		moveVeloL.x = maxSpeed * -1;

		startpointCMR = new Vector3(0,3,-10);
		facing = Facing.Right;

		if (!isLoad) {
			isLoad = true;
			// Loading waits one frame inside the coroutine before the saved checkpoint is applied.
			StartCoroutine(loadLevelData());
		}

	}

	void Update () {
		// Each branch also flips isGravityDown, so it runs once per switch change and the sprite
		// does not spin every frame.
		if (gravityChangeScript.isActive && isGravityDown) {
			rigidbody2D.gravityScale = -1;
			transform.Rotate (0.0f, 0.0f, 180.0f);
			isGravityDown = false;
			// SendMessage calls a method of this name on every component of this GameObject.
			SendMessage ("setIsGravityUp", true);
		} else if (!gravityChangeScript.isActive && !isGravityDown) {
			rigidbody2D.gravityScale = 1;
			transform.Rotate (0.0f, 0.0f, 180.0f);
			isGravityDown = true;
			SendMessage ("setIsGravityUp", false);
		}

	}
	public void die()
	{
		isDie = true;
	}
	public void dieTree2()
	{
		// The guard comes first, so repeat calls do nothing; this path records no diePos and
		// starts no interstitial ad.
		if (isDie) {
			return;
		}
		if (repeatBG != null) {
			repeatBG.isActive = false;
		}
		audio.PlayOneShot(dieClip);
		isDie = true;
		animator.SetTrigger ("dead2");
		SendMessage ("setIsDead", isDie);
		Invoke("restart",3.0f);
		Invoke ("settrigger", 0.5f);
	}
	public void dieTree(){
		
		// Background scrolling stops and diePos is written before the isDie guard, so both happen
		// on every call.
		if (repeatBG != null) {
			repeatBG.isActive = false;
		}
		diePos = transform.position.x;
		if (isDie) {
			return;
		}
		SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
		audio.PlayOneShot(dieClip);
		isDie = true;
		animator.SetTrigger ("dead");
		SendMessage ("setIsDead", isDie);
		Invoke("restart",3.0f);
		// settrigger makes the collider a trigger 0.5 s in, and restart at 3 s turns that back
		// off.
		Invoke("settrigger",0.5f);
	}
	public void dead4 ()
	{
		if (repeatBG != null) {
			repeatBG.isActive = false;
		}
		diePos = transform.position.x;
		if (isDie) {
			return;
		}
		audio.PlayOneShot(dieClip);
		isDie = true;
		animator.SetTrigger ("dead4");
		SendMessage ("setIsDead", isDie);
		Invoke("restart",3.0f);
		Invoke("settrigger",0.5f);
	}

	void settrigger()
	{
		// A trigger collider no longer blocks against solid colliders.
		collider2D.isTrigger = true;
	}

	public void restart ()
	{
		Debug.Log ("restart");
		gui.restart ();
		collider2D.isTrigger = false;
		// isDie is cleared and reported before the checkpoint branch, so other components resume
		// even when the level reloads.
		isDie = false;
		SendMessage ("setIsDead", isDie);
		SendMessage ("resetControl");
		if (checkpoint != null) {
			// The checkpoint object must carry a component implementing ITest; it is reset before
			// the character is moved back.
			ITest cp = (ITest)checkpoint.GetComponent (typeof(ITest));
			cp.reset ();
			Debug.Log ("idle");
			animator.SetTrigger ("idle");
			transform.position = checkpoint_pos_char;
			follow.setFollowAxis (_followAxis);
			// A fixed-follow camera stays where it is; otherwise it returns to cpCamPos and its
			// follow distance is reset.
			if (!follow.isFixedFollow) {
				Camera.main.transform.position = cpCamPos;
				follow.isFollow = GameManager.instance.data.isFollow;
				follow.resetDistance ();
			}
			if (repeatBG != null) {
				repeatBG.resetToCamPos ();
				repeatBG.isActive = true;
			}
		} else {
			// With no checkpoint reached, the current level reloads from the start.
			Application.LoadLevel (Application.loadedLevel);
		}


	}


	void OnTriggerEnter2D(Collider2D other) 
	{
		// Only a checkpoint different from the current one is recorded, so entering the same one
		// again does nothing.
		if (other.gameObject.tag == "checkpoint" && other.gameObject != checkpoint) {
			Debug.Log("new check point");
			checkpoint = other.gameObject;
			checkpoint_pos_char = transform.position;
			distancecheckpointCamera = follow.distance;
			Debug.Log("distancecheckpointCamera+ "+ distancecheckpointCamera);

			_followAxis = follow.followAxis;
			cpCamPos = Camera.main.transform.position;

			blockWall.transform.position = other.gameObject.transform.position;
			Vector3 temp = blockWall.transform.position;
			// orthographicSize × aspect is half the view width, which puts blockWall at the
			// camera's left edge, e.g. camera x 20, size 5, aspect 1.6 gives 20 − 8 = 12.
			temp.x = camera.transform.position.x - Camera.main.orthographicSize * Camera.main.aspect;
			blockWall.transform.position = temp;

			follow.minX = camera.transform.position.x;
			

			if (parallax != null) {
				// Each background's X is stored at the same index of cpPos.
				for (int i = 0; i < parallax.backgrounds.Length; i++) {
					parallax.cpPos [i] = parallax.backgrounds [i].position.x;
				}
			}
			if (repeatBG != null) {
				// Example: centerBG[0] at x 30 and startPos at x 5 store 25, which loadLevelData
				// adds to the parallax object's X.
				GameManager.instance.data.parallaxDist = repeatBG.centerBG [0].transform.position.x - startPos.transform.position.x;
				repeatBG.isActive = true;
			}

			// The checkpoint must also have cp5Script; its index is what loadLevelData passes to
			// cps.getCpAtInt.
			GameManager.instance.data.checkPoint = checkpoint.GetComponent<cp5Script> ().index;
			GameManager.instance.data.camAxis = follow.followAxis;
			GameManager.instance.data.camDist.V3 = follow.distance;
			GameManager.instance.data.camPos.V3 = cpCamPos;
			GameManager.instance.data.charPos.V3 = checkpoint_pos_char;
			GameManager.instance.data.camMinX = follow.minX;
			GameManager.instance.data.isFollow = follow.isFollow;
			Debug.Log ("cp: " + GameManager.instance.data.checkPoint);
			GameManager.instance.save ();
		}
	}

	IEnumerator loadLevelData() {
		// Waiting one frame here lets other components finish their own Start first.
		yield return null;
		Debug.Log ("load");
		Debug.Log ("Load cp: " + GameManager.instance.data.checkPoint);
		// A saved index of -1 means no checkpoint was reached, so the scene's own positions stay.
		if (GameManager.instance.data.checkPoint == -1) {
			Debug.Log ("no cp to load");
		} else {
			if(cps!=null){
				checkpoint = cps.getCpAtInt(GameManager.instance.data.checkPoint).gameObject;
			}
			if (parallax != null) {
				Vector3 temp = parallax.gameObject.transform.position;
				temp.x = temp.x + GameManager.instance.data.parallaxDist;
				parallax.gameObject.transform.position = temp;
			}

			transform.position = GameManager.instance.data.charPos.V3;
			checkpoint_pos_char = GameManager.instance.data.charPos.V3;
			follow.minX = GameManager.instance.data.camMinX;
			if (!follow.isFixedFollow) {
				follow.isFollow = GameManager.instance.data.isFollow;
			}

			Vector3 temp1 = blockWall.transform.position;
			// This uses the same left-edge formula as on checkpoint entry, with minX standing in
			// for the camera X stored then.
			temp1.x = follow.minX - Camera.main.orthographicSize * Camera.main.aspect;
			blockWall.transform.position = temp1;

			Debug.Log ("distX: " + GameManager.instance.data.camDist.V3.x);
			distancecheckpointCamera = GameManager.instance.data.camDist.V3;
			if (!follow.isFixedFollow) {
				follow.distance = distancecheckpointCamera;
			}
			_followAxis = GameManager.instance.data.camAxis;
			// The follow axis is set before the camera is moved, and resetDistance runs after the
			// new position is in place.
			follow.setFollowAxis (GameManager.instance.data.camAxis);
			Camera.main.transform.position = GameManager.instance.data.camPos.V3;
			cpCamPos = GameManager.instance.data.camPos.V3;
			follow.resetDistance();
			if (repeatBG != null) {
				repeatBG.resetToCamPos ();
			}
			Debug.Log("Camera.main.transform.position.y" + Camera.main.transform.position.y);
		}
	}
	
}
