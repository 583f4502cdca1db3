using UnityEngine;

/// <summary>
/// Patrols between x 134 and 151, moving right at 7 and left at 3.
/// </summary>
public class caugaiScript : MonoBehaviour {
	
	/// <summary>
	/// kiểm tra cầu cái chuyển hướng di chuyển . 
	/// </summary>
	bool isRight;
	
	// Use this for initialization
	void Start () {
		isRight = false;
	}
	
	void FixedUpdate() {
		
		// Between the bounds the current direction is kept, so a start inside the range moves left
		// first.
		if (rigidbody2D.position.x > 151){
			isRight = false;
		}else if(rigidbody2D.position.x < 134){
			isRight = true;
		}
		
		if(isRight){
			rigidbody2D.velocity = new Vector3 (7.0f,0,0);
		}else{
			rigidbody2D.velocity = new Vector3 (-3.0f,0,0);
		}
	}
	void OnTriggerEnter2D (Collider2D other){
		
	}
}
