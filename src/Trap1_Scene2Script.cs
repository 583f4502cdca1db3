/*
 * Lamp trap: activeTrap releases the joints, turns off the light and fires the "roi" trigger. The
 * first ground hit plays "chamdat", the particles and the sound, and marks it landed. A hit on the
 * character before that sends "dieTree". reset restores the starting pose and the components.
 */
using UnityEngine;


public class Trap1_Scene2Script : MonoBehaviour, ITest
{
	bool isActive;
	bool isActive2;
	Animator anim;
	public GameObject partical;
	public AudioClip breakLamp;
	public GameObject character;

	Vector3 startpoint;
	// Use this for initialization
	void Start ()
	{
		isActive = false;
		isActive2 = false;
		// Position captured for reset.
		startpoint = transform.position;
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void activeTrap ()
	{
		Debug.Log ("active trap");
		(gameObject.GetComponent<DistanceJoint2D>()).enabled = false;
		(gameObject.GetComponent<HingeJoint2D>()).enabled = false;
		(gameObject.GetComponent<Light> ()).enabled = false;
		anim.SetTrigger ("roi");
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		// isActive2 makes the landing effects play once per reset.
		if (other.gameObject.tag == "ground" && !isActive2) {
			anim.SetTrigger ("chamdat");
			partical.particleSystem.Play ();
			isActive2 = true;
			audio.PlayOneShot (breakLamp);
		}

		// The character is only killed while the lamp has not yet landed.
		if (other.gameObject == character && !isActive2) {
			character.SendMessage("dieTree");
		}
	}

	public void reset(){
		isActive = false;
		isActive2 = false;
		transform.position = startpoint;
		transform.rotation = Quaternion.Euler (Vector3.zero);
		// Rotation is zeroed and the "idle" trigger fired to return the animator.
		anim.SetTrigger ("idle");
		(gameObject.GetComponent<DistanceJoint2D>()).enabled = true;
		(gameObject.GetComponent<HingeJoint2D>()).enabled = true;
		(gameObject.GetComponent<Light> ()).enabled = true;
	
	}

}
