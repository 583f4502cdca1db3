/*
 * A falling apple: it stays kinematic until the main character comes within 1.5 units of its x,
 * then drops. While falling it kills the character it hits; on the ground or the rock it plays a
 * sound, becomes a trigger and deactivates a second later. reset undoes all of this.
 */
using UnityEngine;

public class appletrap : MonoBehaviour, ITest {
	public AudioClip appleClip;
	private bool isActive;
	private Vector3 startpoint;
	private Quaternion rotation;

	// Use this for initialization
	void Start () {
		isActive=false;

		startpoint=transform.position;
		rotation=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find ("main char 2").transform.position.x>transform.position.x-1.5f&&
			rigidbody2D.isKinematic){
			rigidbody2D.isKinematic=false;
			isActive=true;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
		if((other.gameObject.name.Equals("main char 2"))&&isActive)
		{
			other.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
			rigidbody2D.collider2D.isTrigger=true;

		}
		if(other.gameObject.tag.Equals("ground")||other.gameObject.name.Equals("rock")){
			audio.PlayOneShot (appleClip);
			isActive=false;
			rigidbody2D.collider2D.isTrigger=true;
            Invoke("deActive", 1);

		}
	}

	public void reset(){
		CancelInvoke("deActive");
        gameObject.SetActive(true);
		rigidbody2D.collider2D.isTrigger=false;
		isActive=false;
		rigidbody2D.isKinematic=true;
		transform.position=startpoint;
		transform.rotation=rotation;
	}

    private void deActive()
    {
        gameObject.SetActive(false);
    }

}
