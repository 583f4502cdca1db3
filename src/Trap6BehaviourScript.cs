using UnityEngine;

public class Trap6BehaviourScript : MonoBehaviour {

	private bool isCanJumb;
	// Use this for initialization
	void Start () {
		isCanJumb=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionStay2D(Collision2D coll) 
	{
		Debug.Log("dung cmnr");
		if (coll.gameObject.tag == "ground")
		{
			// After resting on ground this object takes the "ground" tag, so scripts testing that
			// tag treat it as ground.
			transform.gameObject.tag="ground";
		}
	}
}
