/*
 * Reacts to the character in two one-time steps. A first collision fires the rung trigger, and a
 * first trigger entry plays sound2 and fires do. playRung plays sound1. reset rearms both steps
 * and fires the reset trigger.
 */
using UnityEngine;

public class daucanh2Script : MonoBehaviour, ITest
{
	private bool isActive, isActive2;
	public GameObject character;
	public GameObject sap;

	private Animator animator;

	public AudioClip sound1, sound2;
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

	/// <summary>
	/// The two steps keep separate flags, so either one can fire first.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.name == character.name && isActive == false) {
			Debug.Log("rung");
			isActive = true;
			animator.SetTrigger("rung");
		}
	}


	#region ITest implementation
	void playRung() {
		player.PlayOneShot(sound1);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name == character.name && isActive2 == false) {
			Debug.Log("do");
			isActive2 = true;
			player.PlayOneShot(sound2);
			animator.SetTrigger("do");
		}
	}
	
	public void reset ()
	{
		isActive = false;
		isActive2 = false;
		animator.SetTrigger("reset");
	}

	#endregion
}
