/*
 * Trigger zone that records whether objects named "diamond", "gate" and "main char 2" are inside
 * it. Each flag on the linked bomScript is set on enter and cleared on exit.
 */
using UnityEngine;

public class bomAreaScript : MonoBehaviour {
	public bomScript bom;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Each flag is a single bool, not a count. With two objects named "diamond" inside, the
		// first one to leave sets isNearDiamond to false.
		if(other.gameObject.name=="diamond"){
			Debug.Log("gan kim cuong");
			bom.isNearDiamond=true;
		}
		if(other.gameObject.name=="gate"){
			bom.isNearGate=true;
		}
		if(other.gameObject.name=="main char 2"){
			bom.isNearChar=true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.name=="diamond"){
			Debug.Log("xa");
			bom.isNearDiamond=false;
		}
		if(other.gameObject.name=="gate"){
			bom.isNearGate=false;
		}
		if(other.gameObject.name=="main char 2"){
			bom.isNearChar=false;
		}
	}
}
