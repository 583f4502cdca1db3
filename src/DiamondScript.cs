using UnityEngine;

public class DiamondScript : MonoBehaviour {
	private bool isRight;
	// Use this for initialization
	void Start () {
		isRight=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Patrols between x 138 and 148 at 3 units per second, turning past either bound.
		if(rigidbody2D.position.x > 148 && isRight)
		{
			isRight=false;
		}
		else if(rigidbody2D.position.x < 138 && isRight==false)
		{
			isRight=true;
		}
		if(isRight)
		{
			rigidbody2D.velocity=new Vector3(3,0,0);
		}
		else
		{
			rigidbody2D.velocity=new Vector3(-3,0,0);
		}
	}
}
