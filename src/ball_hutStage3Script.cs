using UnityEngine;

public class ball_hutStage3Script : MonoBehaviour {
	public GameObject tamgiac;
	public float speed;
	public bool isActive;

	// Use this for initialization
	void Start () {
		isActive=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D col)
	{
	    if(!isActive)
			return;
		if(col.gameObject.tag=="moveObject" && col.gameObject.name==tamgiac.name){
			// The pull toward this object grows with distance: 2 units away at speed 10 gives a
			// force of 20.
			tamgiac.rigidbody2D.AddForce((transform.position- col.gameObject.transform.position)*speed);
		}
	}
}
