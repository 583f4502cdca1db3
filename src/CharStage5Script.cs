/*
 * When dead3 is invoked, plays a death animation, a sound and a pooled blood effect. The blood is
 * attached to bloodPlace and destroyed 2.5 seconds later in stopBlood.
 */
using UnityEngine;

public class CharStage5Script : MonoBehaviour {
    Animator anim;
    public AudioClip dead;
    public GameObject bloodPreb;
    public GameObject bloodPlace;
    GameObject blood;
	// Use this for initialization
	void Start () {
        anim =(Animator)gameObject.GetComponent("Animator");
        // The pool is created in Start, and dead3 spawns from it, so dead3 must not run before
        // Start.
        ObjectPoolExtensions.CreatePool(bloodPreb);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void dead3()
    {
        anim.SetTrigger("dead3");
        audio.PlayOneShot(dead);
        blood = ObjectPoolExtensions.Spawn(bloodPreb, bloodPlace.transform.position);
        // Parenting makes the blood follow bloodPlace if it moves during the 2.5 seconds.
        blood.transform.parent=bloodPlace.transform;
        Invoke("stopBlood", 2.5f);
    }
    void stopBlood()
    {
        Destroy(blood);
    }
}
