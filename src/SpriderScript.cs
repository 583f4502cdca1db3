/*
 * Controls a spider whose moving body is the separate sprider object. It waits idle until the
 * character comes near, then starts a move-up animation and walking sound. followCharator sets the
 * body moving at velocitySprider. seeCharactor fires one pooled bullet per facing, and a
 * bullet-tagged trigger kills the spider after 0.2 seconds. reset restores the starting state.
 */
using UnityEngine;

public class SpriderScript : MonoBehaviour {
	bool isPlayAudio;
	public GameObject sprider;
	public GameObject particleDie;
	public GameObject bloodPlace;
	public GameObject flipper;
	public Animator anim;
	public Vector3 velocitySprider;
	private bool isIdle;
	private bool isShoot;
	private bool isCharDie;
	public AudioClip shootClip;
	public AudioClip boomClip;
	public bulletSpider bulletPrefab;
	public GameObject posBullet;
	Vector3 startPos;
	public CharBehaviourScript3 charactor;
	// Use this for initialization
	void Start () {
		isPlayAudio = true;
		isIdle = true;
		isShoot = true;
		// This overwrites any inspector value with 3 units per second to the right.
		velocitySprider = new Vector3(3, 0 , 0);
		startPos = transform.position;
		bulletPrefab.CreatePool();
		particleDie.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {
		// isCharDie makes the switch to idle happen once per character death; reset clears it.
		if (charactor.isDie&&!isCharDie) {
			isCharDie = true;
			idle();
		}
		if (isIdle) {
			// For example, with the spider at x 10, a character at x 6 gives -4, which is above
			// -4.5, and wakes it. A character at x 5 gives -5 and does not.
			if (charactor.gameObject.transform.position.x - gameObject.transform.position.x > -4.5f) {
				
				isIdle = false;
				// isPlayAudio starts the walk sound only on the first wake-up until reset.
				if (isPlayAudio) {
					isPlayAudio = false;
					sprider.GetComponent<SpriderSkullControl>().playWalkAudio();
				}
				// action up
				anim.SetBool("moveup", true);
				anim.SetBool("moveupidle", false);
			}
		}
		Vector3 s = sprider.transform.localScale;
		if (s.x < 0) {
			// For example, with flipper at x 30, a spider facing back idles and turns once its
			// body goes below x 27.
			if (sprider.transform.position.x < flipper.transform.position.x - 3) {
				idle();
				flip();
			}
		}
	}

	public void idle() {
		isIdle = true;
		sprider.rigidbody2D.velocity = new Vector3(0, 0 , 0);
		sprider.GetComponent<SpriderSkullControl>().pauseWalkAudio();
		anim.SetBool("followChar", false);
		anim.SetBool("idle", true);
	}

	public void followCharator() {
		// A dead character sends the spider to idle instead of walking.
		if (isCharDie) {
			idle();
			return;
		}
		isShoot = true;
		anim.SetBool("followChar", true);
		sprider.rigidbody2D.velocity = velocitySprider;
	}

	void Shoot() {
		audio.PlayOneShot(shootClip);
		bulletPrefab.Spawn(posBullet.transform.position, transform.rotation);
	}

	public void reset() {
		isPlayAudio = true;
		isCharDie = false;
		isIdle = true;
		isShoot = true;
		gameObject.transform.position = startPos;
		anim.SetBool("moveup", false);
		anim.SetBool("followChar", false);
		anim.SetBool("idle", false);
		anim.SetBool("moveupidle", true);
		if (sprider.transform.localScale.x < 0)
			flip();
		sprider.rigidbody2D.velocity = Vector3.zero;
		gameObject.SetActive(true);
	}

	public void seeCharactor() {
		// isShoot allows one shot until flip, followCharator or reset sets it again.
		if (isShoot) {
			isShoot = false;
			Invoke("Shoot",0);
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "bullet") {
			audio.PlayOneShot(boomClip);
			setDie();
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.name == "trap5_1") {
			// It turns back only while this object's scale x is positive, and it sends the body
			// left at 3 units per second.
			if (transform.localScale.x > 0) {
				sprider.rigidbody2D.velocity = new Vector3(-3, 0, 0);
				flip();
			}
		} else if (coll.gameObject.name == "main char 2") {
			coll.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}

	void flip() {
		Vector3 s = sprider.transform.localScale;
		s.x *= -1;
		sprider.transform.localScale = s;
		// Each turn allows another shot.
		isShoot = true;
	}

	public void setDie() {
		Invoke("die",0.2f);
	}

	void die() {
		GameObject go = particleDie.Spawn(bloodPlace.transform.position);
		go.particleSystem.Play();
		gameObject.SetActive(false);
	}
}
