using UnityEngine;

public	class	C4S1OpenGate	: BttMoveScript {
	
	// Use this for initialization
	void Start () {
		setIsShow(true);
	}
	
	void buttonIn(){
		base.buttonIn();
	}
	
	void	buttonOut(){
		base.buttonOut();
		// trả lai trạng thái ban đầu
		gameObject.SendMessage("show");
	}
	
	protected override	void	action(){
		// Requires a scene object named gate.
		GameObject.Find("gate").SendMessage("hide");
	}
}
