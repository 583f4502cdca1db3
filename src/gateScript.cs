using UnityEngine;

public class gateScript : MonoBehaviour ,ITest{
	private Vector3 startpoint;
	// Use this for initialization
	void Start () {
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.name=="collisionpoint")
		{

			// Frozen in place once it reaches "collisionpoint".
			rigidbody2D.isKinematic=true;
		}
	}
	public void reset(){
		// Falls under physics again after reset.
		rigidbody2D.isKinematic=false;
		transform.position=startpoint;
	}
}
