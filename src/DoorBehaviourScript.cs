using UnityEngine;

/// <summary>
/// Stores the door's x in a static field so other scripts can read it without a reference.
/// </summary>
public class DoorBehaviourScript : MonoBehaviour {
	public static float posX = 0;
	// Use this for initialization
	void Start () {
		posX = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static float GetPosX(){
		return posX;
	}
}
