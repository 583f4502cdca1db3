using UnityEngine;

/// <summary>
/// Three linked switches: pressing one raises and lowers others by name, so scene objects must be
/// named cot1, cot2 and cot3.
/// </summary>
public class cot1 : ButtonScript {
	
	// Use this for initialization
	void Start () {
		setIsShow(true);
	}
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	void OnCollisionEnter2D(Collision2D coll) {
		bttCollide(coll);
	
	}
	
	/// <summary>
	/// Raises cot2 and lowers cot3.
	/// </summary>
	protected override void action(){
		GameObject.Find("cot2").GetComponent<cot2>().show();
		GameObject.Find("cot3").GetComponent<cot3>().hide();
	}
}
