using UnityEngine;

public class bowScript : MonoBehaviour,ITest {
    /// <summary>
    /// These flags are static and shared by every bow.
    /// </summary>
    public static bool isActive;//bi keo de roi
	public static bool isStop;// xuat cham ground => khong cho phep bay tiep nua
	private Quaternion startrotation; 
	private Vector3 startpoint;

	// Use this for initialization
	void Start () {
        isActive = false;
		isStop = true;

		startpoint=transform.position;
		startrotation=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {

		// The bow launches when cupidScript.isThrow is set. isStop is true while it rests.
		if (cupidScript.isThrow&&!isActive&&isStop)
		{
			isActive=true;
			isStop=false;
			rigidbody2D.isKinematic=false;

			// It launches up and to the right at (5, 2).
			rigidbody2D.velocity=new Vector3(5,2,0);
		}

	}

	/// <summary>
	/// Stay also ends the flight in case it rests on ground without a new Enter.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll) 
	{
		 //dung bay khi tham vao ground
		if (coll.gameObject.tag.Equals("ground") && !isStop)
		{
			isStop = true;
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag.Equals("ground")&&!isStop)
		{
			isStop=true;
			// Only the first ground contact makes it a trigger, so it then passes through.
			collider2D.isTrigger=true;
		}

		// The ground check runs first, so the hero is killed only while the bow is still flying.
		if((other.gameObject.name.Equals("main char 2"))&&!isStop){
			other.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}

	public void reset(){
		collider2D.isTrigger=false;
		isActive=false;
		isStop=true;

		rigidbody2D.isKinematic=true;
		rigidbody2D.velocity=Vector3.zero;
		transform.position=startpoint;
		transform.rotation=startrotation;
	}
}
