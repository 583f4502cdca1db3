using UnityEngine;

public class ResetScript : MonoBehaviour,ITest {
	private Vector2 startPos;
	// Use this for initialization
	void Start () {
		this.startPos=transform.position;
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void reset(){
		// Made kinematic so the object stays put until something else releases it.
		rigidbody2D.isKinematic=true;
		transform.position=startPos;
		
		transform.rigidbody2D.velocity=Vector2.zero;
		transform.rotation=Quaternion.Euler(0,0,0);
		
	}
	
	
}
