using UnityEngine;

/// <summary>
/// Puts the object back to its start position with zero rotation when the level resets.
/// </summary>
public class resetScript2 : MonoBehaviour, ITest
{

	private Vector2 startPos;



	// Use this for initialization
	void Start ()
	{
		// Only x and y are stored, so reset sets z to 0.
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	#region ITest implementation

	public void reset ()
	{
		transform.position = startPos;
		// Rotation goes to zero, not to the rotation at start.
		transform.rotation = Quaternion.Euler( new Vector3(0f, 0f, 0f) );
	}

	#endregion
}
