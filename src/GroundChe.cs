using UnityEngine;

/// <summary>
/// Shares one sound for both lowering and raising, and scales the hero's jump force by 0.8 each
/// way.
/// </summary>
public class GroundChe : ButtonScript {
	
	/// <summary>
	/// Cau 2 stage 3 tro choi nhieu am thanh .
	/// </summary>
	public AudioClip sound;
	public AudioSource player;
	
	
	/// <summary>
	/// MainCharControl .
	/// 
	/// Nut dat ground thay doi thuoc tinh cua main char .
	/// </summary>
	public MainCharControl control;
	
	/// <summary>
	/// Ball stage3 script.
	/// 
	/// Banh xe .
	/// Khi dat ground banh xe di chuyen hay dung lai .
	/// </summary>
	public ball_hutStage3Script ball;
	
	
	
	// Use this for initialization
	void Start () {
		// Start already cuts jumpForce by 0.8, and lowering cuts it again, so a lowered switch
		// leaves 0.64 of the original force.
		setIsShow(true);
		
		// it di
		control.jumpForce *= 0.8f;
	}
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	
	
	protected override void callStartShow(){
		// cho ông quon chạy chậm lại , dừng banh xe lại .
		
		groundCheSetOff();
		
		// phat ra chú thích âm thanh 
		player.PlayOneShot(sound);
		
	}
	
	/// <summary>
	/// Dividing by 0.8 undoes one lowering only, so shows and hides must alternate for the force to
	/// come back.
	/// </summary>
	protected override void callStartHide(){
		
		// tra lai trang thai ban dau
		groundCheSetOn();
		
		// mất âm thanh 
		player.PlayOneShot(sound);
	}
	
	/// <summary>
	/// Groundches the set off.
	/// trờ epen thái diều kiện khi dat groundche xuong 
	/// </summary>
	private void groundCheSetOff(){
		ball.isActive = false;
		control.jumpForce *= 0.8f;
	}
	
	/// <summary>
	/// Groundches the set on.
	/// trờ thái diều kiện khi nhấc groundche lên 
	/// </summary>
	private void groundCheSetOn(){
		ball.isActive = true;
		control.jumpForce /= 0.8f;
	}
}
