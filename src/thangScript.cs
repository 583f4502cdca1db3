/*
 * Lift started when a char-tagged object hits it. Velocity is reset each frame: right until within
 * 10 units left of thang2, then up until level with thang2, then right again until 3.5 units
 * short, then still. reset returns it to start, idle.
 */
using UnityEngine;

public class thangScript : MonoBehaviour, ITest {
	public GameObject thang2;
	private bool isActive;
	
	private	Vector3	startpoint;
	
	private	Vector3	moveUpVel;
	private	Vector3	moveRightVel;
	private	Vector3	idleVel;
	
	bool	isStop = true;
	
	// Use this for initialization
	void Start () {
		startpoint = transform.position;
		idleVel = new	Vector3(0, 0, 0);
		moveUpVel = new Vector3(0, 3, 0);
		moveRightVel = new Vector3(3, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// E.g. with thang2 at x 20, y 5: right until x passes 10, up until y reaches 5, right
		// until x reaches 16.5, then stop.
		if(transform.position.x > thang2.gameObject.transform.position.x -10  && isActive ){
			rigidbody2D.velocity = moveUpVel;
			if(transform.position.y >= thang2.gameObject.transform.position.y ){
				rigidbody2D.velocity = moveRightVel;
				if(transform.position.x >= thang2.gameObject.transform.position.x -3.5f ){
					rigidbody2D.velocity = idleVel;
				}
			}
		}else if(isActive){
			rigidbody2D.velocity = moveRightVel;
		}	
	}
	
	void OnCollisionEnter2D(Collision2D other){
		
		if(other.gameObject.tag == "char")
		{
			isActive = true;
			isStop = false;
			Debug.Log("transform.position.x: "+transform.position.x);
			Debug.Log("thang2.gameObject.transform.position.x: "+thang2.gameObject.transform.position.x);
		}
	
	}
	public	void	reset()
	{
		transform.position = startpoint;
		isActive = false;
		isStop = true;
		rigidbody2D.velocity = idleVel;
	}
}
