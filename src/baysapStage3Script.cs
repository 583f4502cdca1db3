/*
 * Trap that fires on the first trigger entry of "main char 2": it plays the sound, starts the
 * "active" animation and kills the character. reset clears isActive and returns to "idle" so the
 * trap can fire again.
 */
using UnityEngine;

public class baysapStage3Script : MonoBehaviour,ITest {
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

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name=="main char 2" && !isActive){
			// isActive is set before anything else, so further entries are ignored until reset.
			isActive=true;
			player.PlayOneShot(sound);
			ani.SetTrigger("active");
			
			col.gameObject.SendMessage("dieTree");
			
		}
	}
	public void reset(){
		isActive=false;
		ani.SetTrigger("idle");
	}
}
