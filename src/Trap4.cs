/*
 * A bouncing trap: from Start it pushes itself upward with jumpForce every 2.6 seconds after a
 * 2-second delay, plays a sound and dust on ground hits, and kills the main character or the
 * spider it lands on. Once the character passes its x position, it sends move to the spider once.
 */
using UnityEngine;

public class Trap4 : MonoBehaviour,ITest {
	public AudioClip smashClip;
	public GameObject audioObj;
	public Vector2 jumpForce;
	public float posX;//vi tri dung lai
	private Vector3 startpoint;
	private bool isActive;

	//particle
	public GameObject dustParticle;
	public GameObject spider;

	// Use this for initialization
	void Start () {
		// Overwrites any inspector value of jumpForce.
		jumpForce = new Vector2(0, 600);
		startpoint=transform.position;
		isActive=true;
		Example();
	}
	
	void LaunchProjectile()
	{
		rigidbody2D.AddForce(jumpForce);
	}
	
	void Example()
	{
		InvokeRepeating("LaunchProjectile", 2f, 2.6f);
	}
	// Update is called once per frame
	void Update () {
		if(GameObject.Find ("main char 2").transform.position.x>transform.position.x&&isActive){
			isActive=false;
			spider.SendMessage ("move");
		}
	}

	void  OnCollisionEnter2D(Collision2D other) 
	{
		if(other.gameObject.tag.Equals("ground"))
		{
			audioObj.audio.PlayOneShot(smashClip,0.2f);
			dustParticle.particleSystem.Play();


		}
		if(other.gameObject.name.Equals("main char 2")){
			other.gameObject.SendMessage("dieTree");
		} else if(other.gameObject.name.Equals("spider")){//nhen
			other.gameObject.SendMessage ("setDie");
		}
	}
	public void reset(){
		transform.position=startpoint;
		isActive=true;
		// Cancelling first keeps two repeating launches from stacking after several resets.
		CancelInvoke("LaunchProjectile");
		InvokeRepeating("LaunchProjectile", 2f, 2.6f);
	}
}
