using UnityEngine;

public class cot3 : ButtonScript {
	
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
	/// Raises cot2 and lowers cot1.
	/// </summary>
	protected override void action(){
		GameObject.Find("cot2").GetComponent<cot2>().show();
		GameObject.Find("cot1").GetComponent<cot1>().hide();
	}
}
