using UnityEngine;

public class VungbantenStage2Script : MonoBehaviour {
	public muiten ten;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Matches by exact object name and only sets flags on ten; nothing here clears them.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name=="main char 2"){
			ten.CharDetected=true;
		}
		else if(col.gameObject.name=="rock"){
			ten.RockDetected=true;
		}
	}
}
