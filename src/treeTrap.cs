/*
 * A tree trap that animates when "main char 2" comes within 1 unit of its x. It plays its clip 0.3
 * s later and, after 1 s, turns its trigger into a solid collider unless it has already killed the
 * character. While still on its first pass, entering the trigger kills the character through
 * dieTree.
 */
using UnityEngine;

public class treeTrap : MonoBehaviour,ITest {
	public AudioClip trapClip;
	private bool isPlayClip;
	
	public Animator animator;
	private Vector3 startpoint;
	public GameObject mainchar;
	public GameObject rock;
	public bool isFirstTime;
	public bool isDie;
	// Use this for initialization
	void Start () 
	{
		animator=gameObject.GetComponent<Animator>();
		startpoint=transform.position;
		isFirstTime=true;
		isDie=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mainchar.transform.position.x > transform.position.x -1 &&  isFirstTime==true)
		{
			animator.SetBool("isActive",true);
			// isPlayClip keeps the invokes from being scheduled every frame while the character
			// stays in range.
			if(!isPlayClip){
				isPlayClip=true;
				Invoke("playClip",0.3f);
				Invoke("setDeactive", 1f);
			}
			
		}
	}
	
	void setDeactive()
	{
		
		// If the character died, isFirstTime stays true and the collider remains a trigger.
		if(isDie==false)
		{
			Debug.Log("deactive");
			isFirstTime=false;
			collider2D.isTrigger=false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		Debug.Log("OnCollisionEnter2D with object has name = " + other.gameObject.name);
		// isDie limits the kill to one per run until reset.
		if(other.gameObject.name=="main char 2" && isDie==false && isFirstTime==true)
		{
			Debug.Log("die");
			isDie=true;
			
			other.gameObject.SendMessage("dieTree");
			
		}
	}	
	void playClip()
	{
		audio.PlayOneShot(trapClip);
	}
	public void reset(){
		// Cancels a pending setDeactive so it can't change the state after the reset.
		CancelInvoke("setDeactive");
		isDie=false;
		isFirstTime=true;
		isPlayClip=false;
		animator.SetBool("isActive",false);
		transform.position=startpoint;
		// The collider is made a trigger again so the next pass can kill the character.
		collider2D.isTrigger=true;
	}
}
