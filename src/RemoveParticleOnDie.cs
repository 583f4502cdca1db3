using UnityEngine;

public class RemoveParticleOnDie : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Returns the finished effect to the pool instead of destroying it.
		if( !gameObject.particleSystem.IsAlive() )
			gameObject.Recycle();
	}
}
