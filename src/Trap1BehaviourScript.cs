using UnityEngine;

public class Trap1BehaviourScript : MonoBehaviour,ITest {

	public AudioClip fallClip;
	private bool isActive;//bi keo de roi
	private bool isActive2;// chong gay player chet 2 lan
	private bool isActive3;// chong gay player chet 2 lan

	private Vector3 startpoint;

	// Use this for initialization
	void Start () {
		// The trap is held still until the hero reaches within 2.3 units of the parent's x.
		rigidbody2D.isKinematic=true;
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if( //cac "parent" co tag la trap vi vay dung GameObject.transform.parent.position
		    GameObject.Find ("main char 2").transform.position.x >= (gameObject.transform.parent.position.x - 2.3f)
		    &&(!isActive)){
				rigidbody2D.isKinematic=false;
				isActive=true;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
		// isActive2 limits this to one kill. The collider then becomes a trigger so the trap
		// passes through.
		if(other.gameObject.tag.Equals("char")&&!isActive2)
		{
			rigidbody2D.velocity=Vector3.zero;
			GameObject.Find ("main char 2").GetComponent<CharBehaviourScript3>().dieTree();
			isActive2=true;
			gameObject.collider2D.isTrigger=true;
		}else if(other.gameObject.tag.Equals("ground")){
				audio.PlayOneShot (fallClip,1);

				// "trap 1" drops through the ground after landing, while "trap 2" gets a single
				// push of 150 to the left.
				if(gameObject.name==("trap 1"))
					gameObject.collider2D.isTrigger=true;
				else if(gameObject.name==("trap 2")&&!isActive3)
				{
					Vector2 force = new Vector2(-150,0);
					rigidbody2D.AddForce(force);
					isActive3=true;
				}
		}
	}
	
	public void reset(){
		transform.position=startpoint;
	
		rigidbody2D.isKinematic=true;
		// reset restores the held, solid state and clears all three flags so the trap can fire
		// again.
		gameObject.collider2D.isTrigger=false;

		isActive=false;
		isActive2=false;
		isActive3=false;
	}
}
