/*
 * Turns a short mouse press into a button click: a release within one world unit of the press
 * sends OnMouseDown to the tagged collider under the pointer.
 */
using UnityEngine;

public class MouseTouchHandle : MonoBehaviour {

	private Vector3 startPos;
	void Start () {
	}
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
       		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            startPos = pos ; 
        }
	   	if(Input.GetMouseButtonUp(0)) {
         	Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	        RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
            // The squared distance is compared, so the 1.0 limit means a drag of under one world
            // unit in any direction still counts as a tap.
            if((pos - startPos).sqrMagnitude < 1.0f) {
            if(hit.collider != null && hit.collider.gameObject.tag == "MenuBtt") {
        			hit.collider.gameObject.SendMessage("OnMouseDown");
            	}
            }
	        
	    }
    }
}
