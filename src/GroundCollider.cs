/*
 * Tracks whether this trigger touches any layer in whatIsGround. Entering ground while not
 * grounded calls setStopJump on control, staying keeps grounded true, and leaving sets onAir and
 * clears grounded.
 */
using UnityEngine;

public class GroundCollider : MonoBehaviour {
	
	public LayerMask whatIsGround;
	public bool grounded, onAir;
	public MainCharControl control;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other) {

		// The collider's layer counts as ground when its bit is set in the mask; for example,
		// layer 8 tests 1 << 8 = 256.
		if ((whatIsGround.value & 1 << other.gameObject.layer) != 0)
		{
			if(!this.grounded){
                control.setStopJump();
			}
			this.grounded = true;
		}
	}

	void OnTriggerStay2D(Collider2D other){               
		if ((whatIsGround.value & 1 << other.gameObject.layer) != 0)
		{
			this.grounded = true;
		}
	}

	void OnTriggerExit2D(Collider2D other) {

		if ((whatIsGround.value & 1 << other.gameObject.layer) != 0)
		{
			onAir = true;
			this.grounded = false;              
		}
	}
}
