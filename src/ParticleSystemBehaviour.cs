using UnityEngine;

public class ParticleSystemBehaviour : MonoBehaviour {

	public float timeOut=3;

	// Use this for initialization
	void Start () 
	{
		// The effect object is removed timeOut seconds after it appears, 3 by default.
		Destroy (gameObject, timeOut);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
