/*
 * Slides an object between two local positions, targetShow and targetHide. show or hide fires a
 * start hook, records the direction and starting distance along it, and Update then steps toward
 * the target until that distance changes sign, when the matching after hook runs. buttonIn, sent
 * by a trigger relay, hides a shown object and runs action.
 */
using UnityEngine;

public class BttMoveScript : MonoBehaviour {
	
	
	
	public float moveSpeed;
	public	bool	isMoving;
	
	public bool		isShow = true;
	
	Vector3 targetMove;
	Vector3 moveDirection;
	Vector3 tempTarget;
	
	public	Vector3	targetShow;
	public	Vector3	targetHide;
	
	public	delegate	void	CallBack();
	CallBack	afterShow;
	float	moveCheck;
	float	tempCheck;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		moving();
	}
	
	
	
	
	protected	void moving(){
		if(isMoving){
			
			// Lerp toward a point moveSpeed units ahead by Time.deltaTime advances about moveSpeed
			// times deltaTime per frame, e.g. speed 2 at 0.02 s moves 0.04.
			tempTarget = moveDirection * moveSpeed  + transform.localPosition;
			transform.localPosition = Vector3.Lerp(transform.localPosition, tempTarget, Time.deltaTime);
			
			// Kiem tra diem den
			// The sign flips once targetMove no longer lies ahead, so the product goes negative.
			tempCheck = Vector3.Dot(targetMove - transform.localPosition, moveDirection);
			if( moveCheck * tempCheck < 0 ){
				isMoving = false;
				if(isShow)	{
					callAfterShow();
					if(afterShow != null){
						afterShow();
						// The callback is one-shot and only runs after a show, never after a hide.
						afterShow = null;
					}
				}
				else {
					callAfterHide();	
				}
			}			
		}
	}
	
	
	private	void setMoveTo(Vector3 target){
		targetMove = target;		
		
		
		moveDirection = targetMove - transform.localPosition;
		// Zeroing z keeps the slide in the XY plane.
		moveDirection.z = 0;
		moveDirection.Normalize();
		// moveCheck is the positive starting distance along the direction; if the object already
		// sits on the target in XY, direction and moveCheck are zero and the stop test never
		// passes.
		moveCheck = Vector3.Dot(targetMove - transform.localPosition, moveDirection);
		isMoving = true;
		
	}
	
	protected	void	setIsShow(bool show){
		
		if(show)
			transform.localPosition = targetShow;
		else
			transform.localPosition = targetHide;
		
		isShow = show;
	}
	
	protected void buttonIn(){
		if(isShow){
			hide();
			action();
		}
	}
	
	protected	void buttonOut(){ }
	
	public	void	hide()
	{
		callStartHide();
		setMoveTo(targetHide);
		isShow = false;
	}
	
	public	void	show()
	{
		callStartShow();
		setMoveTo(targetShow);	
		isShow = true;
	}
	
	protected	virtual	void	callStartHide(){}
	protected	virtual	void	callStartShow(){}
	
	protected	virtual	void	callAfterHide(){ }
	protected	virtual	void 	callAfterShow() { }
	
	protected	virtual	void	action() {}
	
	public	void	setCallAfterMove(CallBack callBackFtn){
		afterShow = callBackFtn;
	}
}
