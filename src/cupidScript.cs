/*
 * Drives a cupid's animator. shoot plays the shoot animation and sound once, and the throw
 * animation and sound play once when "main char 2" passes 2 units beyond its x.
 */
using UnityEngine;

public class cupidScript : MonoBehaviour,ITest {
	
	/// <summary>
	/// These flags are static, so every cupidScript instance shares them and one reset clears them
	/// for all.
	/// </summary>
	public static bool isActive;
	public static bool isThrow;
	public AudioClip shootClip;
	public AudioClip throwClip;
	
	protected Animator animator;
	private Sprite spriteImage;
	
	// Use this for initialization
	void Start () {
		isActive=false;
		isThrow=false;
		spriteImage=GetComponent<SpriteRenderer>().sprite;
		animator=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(GameObject.Find("main char 2").transform.position.x>transform.position.x+2 && isThrow==false)
		{
			animator.SetBool("isShoot", false);
			animator.SetBool("isThrow", true);
			isThrow=true;
			audio.PlayOneShot(throwClip);
			
			
		}
	}
	public void shoot()
	{
		// The isActive latch stops repeated calls from restarting the animation and sound.
		if(!isActive)
		{	isActive=true;
			animator.SetBool("isShoot", true);
			audio.PlayOneShot(shootClip);
		}
	}
	/// <summary>
	/// Clears both latches and sets the animator back to idle so shoot and throw can happen again.
	/// </summary>
	public void reset(){
		isActive=false;
		isThrow=false;
		animator.SetBool("isShoot", false);
		animator.SetBool("isThrow", false);
		animator.SetBool("isIdle", true);
	}
}
