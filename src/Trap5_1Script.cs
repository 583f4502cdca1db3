using UnityEngine;

/// <summary>
/// Puts the trap back at its start position on restart.
/// </summary>
public class Trap5_1Script : MonoBehaviour, ITest {
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void reset() {
		transform.position = startPos;
	}
}
