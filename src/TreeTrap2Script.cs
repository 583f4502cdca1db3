using UnityEngine;

public class TreeTrap2Script : MonoBehaviour {
	public treeTrap tree;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){ 
		// Reacts only to an object named "BttCheck", and only while the tree is alive and not on
		// its first time. It then turns this collider into a trigger and lets the rock fall with
		// an upward nudge.
		if (col.gameObject.name == "BttCheck"&&!tree.isDie && !tree.isFirstTime){
			tree.animator.SetBool("isActive", false);
			this.collider2D.isTrigger = true;
			tree.rock.rigidbody2D.isKinematic = false;
			tree.rock.rigidbody2D.AddForce(Vector2.up*100);	
		} 
	}
}
