using UnityEngine;

/// <summary>
/// Pushes its Rigidbody2D upward on a timer, and plays dust particles and a quiet smash sound when
/// it hits objects tagged "ground".
/// </summary>
public class S4C2Punch : MonoBehaviour {

	public enum Types{
		type1,
		type2
	}

	public Vector2 jumpForce ;
	public Types type;
	public GameObject audioObj;
	public AudioClip smashClip;
	public GameObject dustParticle;

	// Use this for initialization
	void Start () {
		// Overrides any inspector value.
		jumpForce = new Vector2(0, 30000);
		// Both types repeat every 3 seconds, but type1 starts at 3 seconds and the others at 4, so
		// the two groups alternate.
		if ( type == Types.type1 )
			InvokeRepeating("LaunchProjectile", 3.0f, 3);
		else 
			InvokeRepeating("LaunchProjectile", 4.0f, 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LaunchProjectile(){
		rigidbody2D.AddForce(jumpForce);
	}

	void OnCollisionEnter2D(Collision2D other){
		Debug.Log(other.gameObject.tag);
		if (other.gameObject.tag == "ground"){
			dustParticle.particleSystem.Play();
			audioObj.audio.PlayOneShot(smashClip, 0.2f);
		}
	}
}
