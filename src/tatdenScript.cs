using UnityEngine;

/// <summary>
/// setOff deactivates the whole object.
/// </summary>
public class tatdenScript : MonoBehaviour {
	
	
	bool isActive;
	
	// Use this for initialization
	void Start () {
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setOff(){
	gameObject.SetActive(false);	
	}
}
