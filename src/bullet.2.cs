/*
 * A projectile launched up and to the right on enable. It reacts to ground, "main char 2", "wall"
 * or "boom" by playing a boom sound through the frogSoundPlayer source and spawning a particle
 * effect. Hitting the character or the wall also tells the frog's SpawnBullet to stop shooting.
 */
using UnityEngine;

public class bullet : MonoBehaviour 
{
	public AudioClip boomClip;
	public AudioSource player;
	public GameObject partical;
	
	// Use this for initialization
	void Start () 
	{
		// The clip plays on another object's source, so the sound can keep playing after this
		// bullet is destroyed.
		player=GameObject.Find( "frogSoundPlayer").GetComponent<AudioSource>() ;
	}
	void OnEnable () 
	{
		// OnEnable runs on each activation, so a reused bullet is relaunched with the same
		// velocity.
		rigidbody2D.velocity=new Vector2(6.5f, 3f);
	}

	void OnTriggerEnter2D(Collider2D coll) 
	{
		if(coll.gameObject.tag == "ground")
		{
			player.PlayOneShot(boomClip);		
			Invoke("destroyAfterSound", 0.1f);
			Instantiate(partical, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
			
		}else if(coll.gameObject.name=="main char 2"){
			
			player.PlayOneShot(boomClip);
			
			// Kills the character and stops the frog from firing further bullets.
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
			GameObject.Find("frog").GetComponent<SpawnBullet>().stopShoot();
			
			Instantiate(partical, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
			
		}else if(coll.gameObject.name=="wall"){
			player.PlayOneShot(boomClip);
			
			
			coll.gameObject.GetComponent<WallScript>().explosion();
			
			GameObject.Find("frog").GetComponent<SpawnBullet>().stopShoot();
			
			Instantiate(partical, gameObject.transform.position, Quaternion.identity);
		}else if(coll.gameObject.name=="boom"){
			player.PlayOneShot(boomClip);
			Destroy(gameObject);
			Instantiate(partical, gameObject.transform.position, Quaternion.identity);
			

			// Sent by message, so any component on the bomb with an explosion method handles it.
			coll.gameObject.SendMessage("explosion");
		}

	}
	void destroyAfterSound(){
		gameObject.Recycle();
	}
	
}
