using UnityEngine;

/// <summary>
/// Empty placeholder; attaching it has no effect.
/// </summary>
public class bgMoveScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
