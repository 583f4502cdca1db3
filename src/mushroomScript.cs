/*
 * On the character's first collision, fires the action trigger and starts the follow script on the
 * Y axis. On its first call, push lets the character pass through, takes away control, zeroes its
 * gravity, pushes it up with 800 force and plays a sound. After 1.5 s the collider turns solid
 * again.
 */
using UnityEngine;

public class mushroomScript : MonoBehaviour, ITest
{
	private bool isActive, isActive2;
	private Animator animator;
	public GameObject character;
	public FollowScript fl;
	public AudioClip sound;
	public AudioSource player;

	// Use this for initialization
	void Start ()
	{
		isActive = false;
		isActive2 = false;
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.name == character.name && isActive == false) {
			isActive  = true;
			animator.SetTrigger("action");
			fl.isFollow = true;
			fl.setFollowAxis(FollowScript.FollowAxis.Y);
		}
	}

	void push() {
		Debug.Log("push nao");
		if (isActive2 == false) {
			isActive2 = true;
			collider2D.isTrigger = true;
			character.SendMessage("deActive");
			character.rigidbody2D.gravityScale = 0;
			character.rigidbody2D.AddForce(new Vector3(0,800,0));
			player.PlayOneShot(sound);
			Invoke("setTrigger",1.5f);
		}
	}

	#region ITest implementation

	/// <summary>
	/// Rearms both steps and stops following.
	/// </summary>
	public void reset ()
	{
		collider2D.isTrigger = false;
		isActive = false;
		isActive2 = false;
		fl.isFollow = false;
	}
	#endregion
	void setTrigger() {
		collider2D.isTrigger = false;
	}
}
