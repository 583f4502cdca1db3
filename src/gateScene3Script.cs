using UnityEngine;

/// <summary>
/// Gate that can blow up; explosion hides it and reset brings it back.
/// </summary>
public class gateScene3Script : MonoBehaviour, ITest
{
	public GameObject partical;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void explosion() {
		Debug.Log("gate no?");
		GameObject temp = (GameObject)Instantiate(partical, gameObject.transform.position, Quaternion.identity);
		// The effect copy is destroyed after 2 seconds, apart from the gate.
		Destroy(temp, 2f);
		gameObject.SetActive(false);
	}

	#region ITest implementation

	/// <summary>
	/// Reset only turns it back on, since explosion changed nothing else.
	/// </summary>
	public void reset ()
	{
		gameObject.SetActive(true);
	}

	#endregion
}
