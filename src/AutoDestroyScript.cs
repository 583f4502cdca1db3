using UnityEngine;

public class AutoDestroyScript : MonoBehaviour {
	public float delay=5;
	// Use this for initialization
	void Start () {
		// delay is read once here; changing it later has no effect.
		Invoke("destroyThis",delay);
	}
	void destroyThis(){
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
