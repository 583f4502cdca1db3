using UnityEngine;

public class loadScript : MonoBehaviour {
	
	private bool isActive;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Fires the level load only once, since isActive is never cleared.
		if( CharBehaviourScript2.getPosX() >= transform.position.x && !isActive ){
			isActive = true;
			// load map khi xuong day .
			Application.LoadLevel("scene4");			
		}
	}
	
	void OnTriggerEnter2D (Collider2D other){
		
	}
}
