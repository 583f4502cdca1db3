using UnityEngine;

/// <summary>
/// Lơp cơ bản để làm các button
/// </summary>
public class ButtonScript : MonoBehaviour {
	
	public bool isShow = true;
	public float shrinkSpeed = 1; // tốc độ co dãn o
	public	GameObject aboveCheck;
	private float targetScale;
	
	public	float	maxScale = 1;
	public	float	minScale ;
	
	
	private bool resizing; // nút có bị tác động : bị ấn xuống
	float thresh = 0.01f;

	public bool isEnable = true; // true/ có thể ấn lên, false. button nay cũng bị ấn xuống
	
	Vector3	temp;
	
	public	string	MainCharName = "main char 2";
	
	bool	isKeepPressed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	
	protected void resize(){
		if(resizing){
			// Lerp approaches the target slowly, so it ends when y is within 0.01 of the target.
			transform.localScale = Vector3.Lerp(transform.localScale, temp, Time.deltaTime*shrinkSpeed);
			if(Mathf.Abs(targetScale - transform.localScale.y) < thresh){
				resizing = false;
				
				
				if(isShow)	{
					callAfterShow();
				}
				else {
					callAfterHide();	
				}
			}
		}
	}
	
	
	/// <summary>
	/// Snaps the scale immediately without animation or start and end callbacks.
	/// </summary>
	protected	void	setIsShow(bool show)
	{
		temp = new	Vector3();
		temp.x = transform.localScale.x;
		temp.z = transform.localScale.z;
		if(show)
			temp.y = maxScale;
		else
			temp.y = minScale;
		
		transform.localScale = temp;
		
		isShow = show;
	}
	
	
	void	OnCollisionEnter2D(Collision2D coll){
		bttCollide(coll);
	}
	
	protected	void	bttCollide(Collision2D coll){
		
		// khi ko có nút check, thì ko làm gì cả
		if(aboveCheck == null)
			return;
		
		
		// kéo nhân vật over head vào nút để kích hoạt it down
		if(coll.gameObject.name == MainCharName ){
			
			// Counts only when aboveCheck sits at or above the switch top, so side contact does
			// not press it.
			if(	aboveCheck.transform.position.y >= (gameObject.transform.position.y	+ collider2D.bounds.size.y) && isShow ){
				hide();		// go down
				// thêm khả năng bắn sự kiện
				 action();
			}
		}
	}
	
	protected	void	bttExitCollide(Collision2D coll){
		
		if(aboveCheck == null)
			return;
		
		
		if(coll.gameObject.name == MainCharName ){
			
			// Exit uses half the collider height, a looser test than the press.
			if(	aboveCheck.transform.position.y >= (gameObject.transform.position.y	+ collider2D.bounds.size.y/2) ){
				// giúp các business ko bị gọi lại liên tục khi người chơi bồng ông quon lên
				isKeepPressed = false;
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D coll){
		bttExitCollide(coll);
	}
	
	
	public	void hide()
	{
		callStartHide();
		
		// set ngược với the hiện tại
		targetScale = minScale;
		temp.y = targetScale;
		
		isShow = false;
		resizing = true;
	}
	
	public	void show()
	{
		// While isKeepPressed is true the switch refuses to rise; only the exit check above clears
		// it.
		if(isKeepPressed)
			return;
		
		callStartShow();
		
		// set lai gia tri the hien tai
		targetScale = maxScale;
		temp.y = targetScale;
		
		isShow = true;
		resizing = true; // cho resize the hien hinh anh
	}
	
	// các class kế thừa overrride một số hàm này để thùe hiện các hành động lúc bắt đầu ẩn, xuất hiện và hành động sẽ đưuọc làm
	protected	virtual	void	callStartHide(){}
	protected	virtual	void	callStartShow(){}
	
	protected	virtual	void	callAfterHide(){ }
	protected	virtual	void 	callAfterShow() { }
	
	protected	virtual	void	action() {}
}
