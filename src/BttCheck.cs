/*
 * Relays trigger contacts: entering objects tagged BttTagName get buttonIn, one named FallGround
 * gets makeFall, and leaving tagged objects get buttonOut.
 */
using UnityEngine;

public class BttCheck : MonoBehaviour {
	public string BttTagName = "button";
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter2D(Collider2D coll){
		
		if(coll.gameObject.tag == BttTagName){
			
			// SendMessage runs buttonIn on every component of that object that has it.
			coll.gameObject.SendMessage("buttonIn");
			
		}
		
		if(coll.gameObject.name == "FallGround"){
			coll.gameObject.SendMessage("makeFall");
		}
		
	}
	
	void  OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == BttTagName){
			
			coll.gameObject.SendMessage("buttonOut");
			
		}
	}
}
