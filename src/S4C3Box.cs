/*
 * Box that may hold a key. When its type is Key, showKey sets the key's hide point at this box,
 * its show point keyRange units to the right, and slides it out; when that slide ends the callback
 * makes this box's body dynamic. reset restores start position, scale, kinematic state, animation
 * and the linked box.
 */
using UnityEngine;

public class S4C3Box : BttMoveScript, ITest {
	
	public enum BoxType
	{
		None,
		Key
	}
	
	public BoxType type = BoxType.None;
	
	public S4C3Key	key;
	
	public S4C3Box[] otherBoxs;
	
	public float keyRange = 3f;
	
	public bool isActive = false;
	
	public AudioClip sound;
	public AudioSource source;
	
	private int rand;
	
	private Vector3 sPos = new Vector3();

	public Animator anim;
	public ct_boxScript box;
	
	Vector3	temp;
	Vector3	startHide;
	// Use this for initialization
	void Start () {
		sPos = transform.position;
		anim = gameObject.GetComponent<Animator>();
		rigidbody2D.isKinematic = true;
	}
	
	void buttonIn(){
	}
	
	void buttonOut(){	}
	
	
	public void showKey(){
		Debug.Log("BoxType.Key: " + BoxType.Key);
		if(type == BoxType.Key)
		{
			key.targetHide = transform.position;
			temp = key.targetHide;
			// With the box at x 10 and keyRange 3, the key slides from x 10 to x 13.
			temp.x += keyRange;
			key.targetShow = temp;
			key.transform.localPosition = key.targetHide;
			key.show();	
			// Set after show() starts the slide, so it runs once when that slide ends.
			key.setCallAfterMove(setKinematic);
		}
	}
	
	private	void	setKinematic(){
		rigidbody2D.isKinematic = false;
	}
	
	
	
	public void hideBox(){
		gameObject.transform.localScale = Vector3.zero;	
	}
	
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void reset(){
		Debug.Log("reset");
		transform.position = sPos;
		isActive = false;
		rigidbody2D.isKinematic = true;
		gameObject.transform.localScale = Vector3.one;
		anim.SetBool("isPush",false);
		box.reset();
	}
}
