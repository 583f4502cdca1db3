using UnityEngine;

public class MeoScript : MonoBehaviour {
    Animator anim;
    public GameObject charactor;
	// Use this for initialization
	void Start () {
        anim = (Animator)gameObject.GetComponent("Animator");
        // fire runs 8 s after Start, and dead3 is sent 0.28 s later, 8.28 s in total.
        Invoke("fire",8);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void fire()
    {
        anim.SetTrigger("fire");
        Invoke("dead",0.28f);
    }
    void dead()
    {
        charactor.SendMessage("dead3");
    }
}
