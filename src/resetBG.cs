using UnityEngine;

/// <summary>
/// Puts the background back at its start point and re-aligns the repeating layer to the camera.
/// </summary>
public class resetBG : MonoBehaviour, ITest {
	public RepeatBG3 repeat;
	public Vector3 startpoint;
	// Use this for initialization
	void Start () {
		startpoint = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void reset() {
		Debug.Log("reset BG");
		// The repeater is re-aligned before the position is restored.
		repeat.resetToCamPos();
		transform.position = startpoint;
	}
}
