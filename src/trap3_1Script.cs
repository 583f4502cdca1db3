/*
 * A rising platform that, once the static isActive flag becomes true, drives itself and the scene
 * camera's rigidbody upward at 3 units per second. It stops at y 30, on hitting an object tagged
 * trap 3.2, or when stop is called. Reaching 30 also sets isActive3, after which the camera is
 * moved to a fixed point and detached from its parent.
 */
using UnityEngine;

public class Trap3_1Script : MonoBehaviour,ITest {
    public static bool isActive;//bi keo de roi
    private bool isActive2;// xuat cham ground => khong cho phep bay tiep nua
    public static bool isActive3;// xuat cham ground => khong cho phep bay tiep nua

    private Camera camera;
    private Vector3 target;
    private bool isCameraDone;
    private Vector3 startPoint;
    private float offsetY_camera_tothis;

    private Vector3 idleVel;
    private Vector3 moveVel;
	// Use this for initialization
	void Start () {
	   isActive = false;
        isActive2 = false;
        isActive3 = false;

        // Takes the first Camera found, which needs its own Rigidbody2D because its velocity is
        // set directly.
        camera = (Camera)FindObjectOfType(typeof(Camera));
        isCameraDone = false;
        startPoint = transform.position;
        offsetY_camera_tothis = camera.transform.position.y - transform.position.y;
        
        idleVel=new Vector3(0, 0,0);
        moveVel = new Vector3(0, 3f, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if (isActive && !isActive2)
        {
                rigidbody2D.velocity = moveVel;
                camera.rigidbody2D.velocity = moveVel;

                // Snaps to exactly y 30 so any overshoot within one frame is removed, then freezes
                // by zeroing velocity and going kinematic.
                if (rigidbody2D.position.y >= 30)
                {
                    rigidbody2D.position = new Vector3(rigidbody2D.position.x, 30, 0f);
                    isActive2 = true;
                    isActive3 = true;

                    rigidbody2D.velocity = idleVel;
                    camera.rigidbody2D.velocity = idleVel;
                    rigidbody2D.isKinematic = true;
                }
         }
        if (isActive3 && !isCameraDone)
        {
            // Moves the camera at one unit per second toward (0, 29.5, -10); MoveTowards lands
            // exactly on the target, so the equality test ends the move.
            float step = 1f * Time.deltaTime;

            target = new Vector3(0, 29.5f, -10f);

           camera.transform.position = Vector3.MoveTowards(camera.transform.position, target, step);

            if (camera.transform.position == target)
            {
                isCameraDone = true;
                camera.transform.parent = null;
            }
        }
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
        if (other.gameObject.tag.Equals("trap 3.2"))//khoi ciner
		{
            isActive2 = true;
			rigidbody2D.velocity=Vector3.zero;
            camera.rigidbody2D.velocity = Vector3.zero;
		}
	}

    public void stop()// de ham khi khong sua duoc camera theo
    {
        isActive2 = true;
        rigidbody2D.velocity = Vector3.zero;
        camera.rigidbody2D.velocity = Vector3.zero;
    }
	
	public void reset(){
        isActive = false;
        isActive2 = false;
        isActive3 = false;
        isCameraDone = false;

        transform.position = startPoint;
        // Undoes the kinematic freeze set at y 30.
        rigidbody2D.isKinematic = false;
        rigidbody2D.velocity = Vector3.zero;
       camera.rigidbody2D.velocity = Vector3.zero;
	}
}
