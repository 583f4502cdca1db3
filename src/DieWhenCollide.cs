/*
 * Sends dieTree to a colliding object named main char 2, logging every collision.
 */
using UnityEngine;

public class DieWhenCollide : MonoBehaviour {
	
	// Use this for initialization
		void Start () {
		
	}

	void OnCollisionEnter2D(Collision2D coll) {
		Debug.Log("Collision2D");
		if(coll.gameObject.name == "main char 2"){
			coll.gameObject.SendMessage("dieTree");
		}
	}
}
