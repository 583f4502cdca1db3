using UnityEngine;

public class Trap3_5Script : MonoBehaviour,ITest {

 	public static  bool isActive;//bi keo de roi
	private bool isActive2;
	private Vector3 startpoint;

	// Use this for initialization
	void Start () 
	{
		isActive=false;
		isActive2=false;

   		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Once isActive is set elsewhere, the body is handed to gravity one time only.
		if(isActive&&!isActive2){
			rigidbody2D.isKinematic=false;
			isActive2=true;
		} 
	}
	
	public void reset(){
		isActive=false;
		isActive2=false;
		rigidbody2D.isKinematic=true;

		transform.position=startpoint;
		// Falling may tip the body, so rotation is restored too.
		transform.rotation=Quaternion.Euler(0,0,0);
	}
}
