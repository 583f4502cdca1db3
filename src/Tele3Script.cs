using UnityEngine;

public class Tele3Script : MonoBehaviour {
	public GameObject tele4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) 
	{
		// Only objects with these three names are moved. They keep their own z.
		if(other.gameObject.name == "tron" || other.gameObject.name == "vuong" || other.gameObject.name == "3giac"){
			other.rigidbody2D.transform.position=new Vector3(tele4.rigidbody2D.transform.position.x,tele4.rigidbody2D.transform.position.y,other.rigidbody2D.transform.position.z);
		}
	}
}
