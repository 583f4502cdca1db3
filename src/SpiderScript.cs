/*
 * Spider that stays idle until move is invoked and then walks left at a constant speed. If it
 * touches "main char 2" while walking, it sends "dieTree2" and goes idle. setDie plays a sound and
 * pooled particles and deactivates the spider. reset re-enables it at its Start position.
 */
using UnityEngine;

public class SpiderScript : MonoBehaviour,ITest {
    Animator anim;
    Vector3 vel;
    bool isActive;
    public GameObject particleDie;
    public GameObject bloodPlace;
    public GameObject spiderAudio;
    public AudioClip spiderActive;
    public AudioClip spiderDie;
    Vector3 startpoint;
	// Use this for initialization
	void  Start () {
        anim = (Animator)gameObject.GetComponent("Animator");
        // The speed is 8.2 units per second to the left. FixedUpdate reapplies it in every active
        // step, which overrides any change from collisions, including vertical speed.
        vel= new Vector3(-8.2f, 0, 0);
		ObjectPoolExtensions.CreatePool(particleDie);
        startpoint = transform.position;
	}
	void FixedUpdate () {
        if(isActive){
            rigidbody2D.velocity = vel;
        }
	}
    void setDie()
    {
        spiderAudio.audio.PlayOneShot(spiderDie);
        GameObject go=ObjectPoolExtensions.Spawn(particleDie, bloodPlace.transform.position);
		go.particleSystem.Play();
       gameObject.SetActive(false);
    }
    void move(){
        anim.SetTrigger("move");
        isActive = true;
        spiderAudio.audio.PlayOneShot(spiderActive);
    }
    void OnCollisionEnter2D(Collision2D other) {
        // The isActive check keeps an idle spider from killing on contact. After a hit the spider
        // stops, so it kills only once until move runs again.
        if(other.gameObject.name=="main char 2" && isActive){
            other.gameObject.SendMessage("dieTree2");
            anim.SetTrigger("idle");
            rigidbody2D.velocity = Vector3.zero;
            isActive = false;
            return;
        }
	}
    /// <summary>
    /// Undoes both move and setDie. SetActive(true) is needed because setDie deactivated the
    /// object.
    /// </summary>
    public void reset(){
        isActive=false;
        anim.SetTrigger("idle");
        rigidbody2D.velocity = Vector3.zero;
        gameObject.SetActive(true);
        transform.position=startpoint;
    }
}
