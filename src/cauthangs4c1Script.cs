/*
 * Runs a one-way lift. The character's first entry removes control, starts the platform down at
 * 1.5 per second and plays the sound. The first object named ground to enter stops the platform,
 * returns control and stops the sound.
 */
using UnityEngine;

public class cauthangs4c1Script : MonoBehaviour
{
	public MainCharControl character;
	public GameObject cauthang;
	
	private bool isActive, isActive2;
	private Vector3 startpoint;
	// Use this for initialization
	void Start ()
	{
		isActive = false;
		isActive2 = false;
		startpoint = cauthang.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == character.name && isActive == false) {
			isActive = true;
			cauthang.rigidbody2D.velocity = new Vector3(0,-1.5f,0);
			character.deActive();
			audio.Play();
		}
		else if (col.gameObject.name == "ground" && isActive2 == false) {
			isActive2 = true;
			cauthang.rigidbody2D.velocity = Vector3.zero;
			character.resetControl();
			audio.Stop();
		}
	}
	
	
}
