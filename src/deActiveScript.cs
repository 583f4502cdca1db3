using UnityEngine;

/// <summary>
/// Knocks "main char 2" to the left and takes away its control, once per scene load.
/// </summary>
public class deActiveScript : MonoBehaviour
{
	private bool isActive;
	// Use this for initialization
	void Start ()
	{
		isActive = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.name == "main char 2") {

			if (isActive == false) {
				other.gameObject.SendMessage("deActive");
				// Force of -500 on x pushes the character left; there is no reset for this flag.
				other.gameObject.rigidbody2D.AddForce(new Vector3(-500,0,0));
				isActive = true;
			}
		}
	}
}
