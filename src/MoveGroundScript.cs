/*
 * Caches the rigidbody velocity each physics step and parents the object named "main char 2" to
 * this platform while they touch, so it is carried along.
 */
using UnityEngine;

public class MoveGroundScript : MonoBehaviour {

	public MainCharControl control;
	public Vector3 vel;
	// Use this for initialization
	void Start () {
		
	}
	void FixedUpdate () {
		vel = rigidbody2D.velocity;
	}
	void OnCollisionEnter2D ( Collision2D col ) {
		Debug.Log("collsion 1");
		if(col.gameObject.name == "main char 2" ) {
			Debug.Log("collsion");
			col.gameObject.transform.parent = gameObject.transform;
		}
	}
	void OnCollisionExit2D ( Collision2D col ) {
		if(col.gameObject.name == "main char 2" ) {
			Debug.Log("exit");
			// Setting the parent to null puts the character back at the scene root, not under any
			// parent it had before contact.
			col.gameObject.transform.parent = null; 
		}
	}
}
