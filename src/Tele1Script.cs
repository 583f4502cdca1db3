/*
 * Pulls cuc1 toward this trigger once it enters. After one second it plays a sound and hands cuc1
 * over to tele2 as its target.
 */
using UnityEngine;

public class Tele1Script : MonoBehaviour,ITest {
	public cuc1Script cuc1;
	public GameObject tele2;
	private bool isActive;
	private bool isActive2;
	public AudioClip sound;
	public AudioSource player;
	// Use this for initialization
	void Start () {
		isActive=false;
		isActive2=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate () 
	{
		// The pull runs only between entry and tele; force grows with distance, times 20.
		if(isActive==true && isActive2==false)
		{
			cuc1.gameObject.rigidbody2D.AddForce((transform.position - cuc1.gameObject.transform.position) * 20);	
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) 
	{
		if(other.gameObject.name=="cuc1" && isActive==false)
		{
			isActive=true;
			// Gravity is turned off so falling doesn't fight the pull.
			cuc1.gameObject.rigidbody2D.gravityScale=0;
			Invoke ("tele", 1f);
			
		}
	}
	void tele(){
		player.PlayOneShot(sound);
		cuc1.setTarget(tele2);
		isActive2=true;
		cuc1.gameObject.rigidbody2D.velocity=Vector3.zero;
	}
	/// <summary>
	/// Clearing both flags lets the sequence trigger again.
	/// </summary>
	public void reset(){
		isActive=false;
		isActive2=false;
	}
}
