/*
 * Trap that fires once when "main char 2" enters its trigger, playing a sound and the "sap"
 * animation. Any solid collision with the character sends it "dieTree". reset re-arms the trap.
 */
using UnityEngine;

public class baylongStage3Script : MonoBehaviour,ITest {
	private Animator ani;
	private bool isActive;

	public AudioClip sound;
	public AudioSource player;
	// Use this for initialization
	void Start () {
		ani=(Animator)gameObject.GetComponent("Animator");	
		isActive=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The collision kill does not check isActive, so touching the solid collider kills the
	/// character whether or not the trap has fired.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.name=="main char 2")
		{
			col.gameObject.SendMessage("dieTree");	
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name=="main char 2" && !isActive){
			player.PlayOneShot(sound);
			isActive=true;
			ani.SetTrigger("sap");
		}
	}
	public void reset(){
		isActive=false;
		ani.SetTrigger("idle");
	}
}
