using UnityEngine;

/// <summary>
/// This script has no behaviour of its own.
/// </summary>
public class Trap3_9Script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
