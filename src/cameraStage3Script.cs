/*
 * Switches the camera between two zoom animations with the "to" and "nho" triggers. isBig makes a
 * trigger fire only when the size actually changes. It also passes deactivate and reset calls on
 * to the character and the on-screen controls.
 */
using UnityEngine;

public class cameraStage3Script : MonoBehaviour {
	private bool isBig;
	Animator animator;
	public MainCharControl control;
	public ControlJumpScript controlJump;
    public controlButton controlButtonL;
    public controlButton controlButtonR;
	// Use this for initialization
	void Start () {
		isBig=false;
		animator=(Animator)gameObject.GetComponent("Animator");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setBig()
	{
		if(!isBig)
		{
			animator.SetTrigger("to");
			isBig=true;
		}
	}
	public void setSmall(){
		if(isBig)
		{
			animator.SetTrigger("nho");
			isBig=false;
		}
	}
	public void deActiveCharacter(){
		control.deActive();
	}
	/// <summary>
	/// Resets the character's control first, then has the jump button and both direction buttons
	/// recompute their positions.
	/// </summary>
	public void resetControl(){
		control.resetControl();
		controlJump.setPositionController();
		controlButtonL.setPositionController();
		controlButtonR.setPositionController();
	}
}
