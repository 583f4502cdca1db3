/*
 * Gate that opens by sliding to targetHide and then slides straight back, since callAfterHide
 * calls show. While it moves open and back, the gate_b collider is a trigger; once closed it is
 * solid again. slowTime and normalTime swap moveSpeed.
 */
using UnityEngine;

public	class	C4S1Gate	: BttMoveScript {
	
	public float normalSpeed;
	public float slowSpeed;
	
	// am thanh
	public	AudioSource		source;
	
	public	AudioClip		open;
	public	AudioClip		close;
	
	// Use this for initialization
	void Start () {
		setIsShow(true);
	}
	
	protected override	void	callAfterHide(){
		show();
	}
	
	protected override	void	callStartHide(){
		
		GameObject.Find("gate_b").GetComponent<Rigidbody2D>().collider2D.isTrigger =true;
		source.audio.Stop();
		source.audio.PlayOneShot( open );
		
	}
	
	protected override	void	callAfterShow() {
		
		GameObject.Find("gate_b").GetComponent<Rigidbody2D>().collider2D.isTrigger =false;
		source.audio.PlayOneShot( close );		
	}
	
	private	void	slowTime(){		
		moveSpeed = slowSpeed;
	}
	
	private	void	normalTime(){
		moveSpeed = normalSpeed;
	}
	
	
}
