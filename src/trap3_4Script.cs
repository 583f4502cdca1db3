/*
 * A trap that starts rising at 2 units per second once the character touches it by trigger or
 * collision; the velocity is set only once, guarded by isActive2.
 */
using UnityEngine;

public class Trap3_4Script : MonoBehaviour,ITest {
    public static bool isActive;//bi keo de roi
    private bool isActive2;
    private Vector3 startpoint;

	// Use this for initialization
	void Start () {
        isActive = false;
        isActive2 = false;
        startpoint = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (isActive&&!isActive2)
        {
            rigidbody2D.velocity = new Vector3(0,2,0);
            isActive2 = true;
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("char")){
            isActive = true;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag.Equals("char"))
        {
            isActive = true;
        }
    }

    public void reset()
    {
        transform.position = startpoint;
        rigidbody2D.velocity = new Vector3(0,0,0);
        // reset also zeroes rotation and velocity, so the trap waits still and upright for the
        // next touch.
        transform.localEulerAngles = new Vector3(0, 0, 0);
        isActive = false;
        isActive2 = false;
    }
}
