using UnityEngine;

/// <summary>
/// Empty script; it adds no behaviour.
/// </summary>
public class Lighting : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
