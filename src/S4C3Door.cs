using UnityEngine;

/// <summary>
/// Trap drops the door once when the hero enters; reset makes it kinematic and puts it back.
/// </summary>
public class S4C3Door : MonoBehaviour, ITest {
	public GameObject door;
	private Vector3 sPos = new Vector3();

	// kích hoạt bẫy
	// true: chèn
	// false: ngược lại
	private bool isActive = false;
	// Use this for initialization
	void Start () {
		sPos = door.transform.position;
	}
	
	
	void OnTriggerEnter2D(Collider2D coll){
		// nếu đã có phong lửa thả ra rồi thì bổ qua
		if(isActive){
			return;
		}
		
		// nếu là ông quon bước vào bẫy
		if(coll.gameObject.name == "main char 2")
		{
			isActive = true;
			// Turning off kinematic lets gravity pull the door down.
			door.rigidbody2D.isKinematic = false;
		}
	}


	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void reset(){
		door.rigidbody2D.isKinematic = true;
		door.transform.position = sPos;
		isActive = false;
	}
}
