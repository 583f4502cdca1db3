/*
 * Recycles this object once its particle system is no longer alive.
 */
using UnityEngine;

public class destroyParticleScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		if (particleSystem.IsAlive() == false) {
			gameObject.Recycle();
		}
	}
}
