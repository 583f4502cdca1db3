using UnityEngine;

/// <summary>
/// Moves by velocity per frame, not per second, so speed depends on frame rate.
/// </summary>
public class cloudMoveScript : MonoBehaviour {
	
	public float velocity = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(velocity,0.0f,0.0f));
	}
}
