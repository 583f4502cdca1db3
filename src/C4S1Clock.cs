using UnityEngine;

/// <summary>
/// Dong ho nay co hieu lucj lam cham thoi gian.
/// </summary>
public	class	C4S1Clock	: BttMoveScript {
	
	/// <summary>
	/// True: dang luc		.bị nhấn
	/// </summary>
	public	bool	isSlowTime;
	
	
	
	/// <summary>
	/// Gets or sets the CD time.
	/// 	thời gian kéo dãng hiệu lực của nút lở. để sau 1 khoảng, ngừng tác đôgn lại
	/// </summary>
	/// <value>The CD time.</value>
	public	float	cdTime = 3;
	
	public	GameObject	kim;
	public	GameObject	gate;		// cai cong chinh 
	
	private	Animator	kimAnim;
	
	// Use this for initialization
	void Start () {
		setIsShow(true);
		kimAnim = kim.GetComponent<Animator>();
		
	}
	
	void buttonIn(){
		base.buttonIn();
		// base.buttonIn runs first, so the hide and action still happen during slow time.
		if(isSlowTime)	return;
		
		isSlowTime = true;
		Invoke("turnTimeToNormal", cdTime);
		
		// thay fix animation
		kimAnim.SetTrigger("triggerSlow");
		
		
		gate.SendMessage("slowTime");
		
		audio.Play();
	}
	
	void	buttonOut(){
		base.buttonOut();
		// tu tat tac động/ ngừng tác điọng liuw duowi chajm
		
		gameObject.SendMessage("show");
		
	}
	
	
	protected override	void	action(){
		
	}
	
	private	void	turnTimeToNormal(){
		isSlowTime = false;
		gate.SendMessage("normalTime");
		audio.Stop();
	}
}
