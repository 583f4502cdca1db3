/*
 * Lock that reacts to collisions by name: the main character dies, w_key starts the skull's kill
 * and disables the key and repeat, b_key sets the active animation bool to open and disables the
 * key. reset clears that bool and re-enables repeat.
 */
using UnityEngine;

public class S4C3Lock : MonoBehaviour, ITest {
	
	public S4C3Skull skull;
	
	public GameObject repeat;
	
	
	private Animator anim;
	
	public CharBehaviourScript3 character;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}
	

	void OnCollisionEnter2D(Collision2D coll) {
		Debug.Log("va cham");
		if(coll.gameObject.name == "main char 2"){
			Debug.Log("main char 2");
			character.dieTree();
		}else if(coll.gameObject.name == "w_key"){
			Debug.Log("w_key");
			skull.startKill();
			coll.gameObject.SetActive(false);
			repeat.SetActive(false);
		}else if(coll.gameObject.name == "b_key"){
			Debug.Log("b_key");
			opendoor();
			coll.gameObject.SetActive(false);
		}
		
		
			
	}
	
	public void reset(){
		anim.SetBool("active",false);
		repeat.SetActive(true);
	}
	
	public void opendoor(){
		anim.SetBool("active",true);
	}
}
