/*
 * Drags a menu strip sideways with the mouse, flicks it with a fixed force on release, and clamps
 * its x between two bound transforms each frame.
 */
using UnityEngine;

public class MoveMenu : MonoBehaviour
{
	public Transform boundL;
	public Transform boundR;
	bool isDrag;
	bool isMove = true;
	float moveForce = 400;
	private Vector2 input;
	private Vector2 lastInput;
	private Vector2 firstInput;
	private Vector2 originAxis;
	private Vector2 deltaAxis;
	private Vector3 firstPos;
	private Vector3 lastPos;
	Vector3 tempPos;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0)){
			originAxis = (Vector2)Camera.main.transform.position -  deltaAxis;
			input = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - originAxis;
			
			if(!isDrag){
				isDrag = true;
				rigidbody2D.velocity = Vector3.zero;
				lastInput = input;
				firstInput = input;
				firstPos = transform.position;
				lastPos = transform.position;
			}
		}
		if(Input.GetMouseButtonUp(0)){
			isDrag = false;
			input = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - originAxis;
			// Flick direction uses only the change since the last frame; if there is no change, no
			// force is added.
			if(input.x > lastInput.x){
				rigidbody2D.AddForce(Vector2.right*moveForce);
			}else if(input.x < lastInput.x){
				rigidbody2D.AddForce(Vector2.right*-moveForce);
			}
		}
		
		if(isDrag){
			input = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - originAxis;
			tempPos = transform.position;
			// Moves by the pointer's x change rather than to the pointer, which keeps the grab
			// offset. Example: with lastPos.x 2 and input.x going from 1 to 1.5, the new x is 2.5.
			tempPos.x = lastPos.x + (input.x-lastInput.x);
			transform.position = tempPos;
			lastInput = input;
			lastPos = transform.position;
		}
		tempPos = transform.position;
		// boundR is the lower limit and boundL the upper, so boundR must sit to the left of
		// boundL.
		tempPos.x = tempPos.x < boundR.position.x ? boundR.position.x : tempPos.x;
		tempPos.x = tempPos.x > boundL.position.x ? boundL.position.x : tempPos.x;
		transform.position = tempPos;
	}
}
