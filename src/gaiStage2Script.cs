using UnityEngine;

/// <summary>
/// Spike hazard: any collision with the named character kills it, every time.
/// </summary>
public class gaiStage2Script : MonoBehaviour
{


	public GameObject character;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.name == character.name) {
			character.SendMessage("dieTree");
		}
	}
}
