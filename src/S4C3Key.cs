/*
 * Key that starts hidden and kinematic; after sliding out, callAfterShow makes it dynamic so it
 * falls. reset re-enables it, hides it and restores its start position.
 */
using UnityEngine;

public class S4C3Key : BttMoveScript, ITest {
	private	Vector3	 startpos;
	
	// Use this for initialization
	void Start () {
		setIsShow(false);
		rigidbody2D.isKinematic = true;
		startpos =transform.position;
	}
	
	void	buttonIn(){
	}
	void buttonOut(){}
	
	
	protected override	void	callAfterShow(){
		rigidbody2D.isKinematic = false;
	}
	
	public	void	reset()
	{
		gameObject.SetActive(true);
		
		setIsShow(false);
		transform.position = startpos;
		rigidbody2D.isKinematic = true;
	}
}
