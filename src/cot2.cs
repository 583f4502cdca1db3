using UnityEngine;

public class cot2 : ButtonScript {
	
	// Use this for initialization
	void Start () {
		setIsShow(false);
	}
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		bttCollide(coll);
	
	}
	
	/// <summary>
	/// Raises cot1 and cot3 again.
	/// </summary>
	protected override void action(){
		GameObject.Find("cot1").GetComponent<cot1>().show();
		GameObject.Find("cot3").GetComponent<cot3>().show();
	}
}
