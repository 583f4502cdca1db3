using UnityEngine;

public class trap6Script : MonoBehaviour 
{
	public AudioClip collideClip;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag=="ground2")
		{
			audio.PlayOneShot(collideClip);
			// Retags the ground it lands on to "ground", so objects that react to "ground" now
			// react to it.
			coll.gameObject.tag="ground";
		}
	}
}
