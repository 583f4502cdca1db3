using UnityEngine;

public class ballStage3Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Solid contact with the object named "main char 2" kills it through dieTree.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.name=="main char 2")
		{
			col.gameObject.SendMessage("dieTree");	
		}
	}
}
