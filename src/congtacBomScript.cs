using UnityEngine;

public class congtacBomScript : ButtonScript {
	public GameObject bom;
	// Use this for initialization
	void Start()
	{
		// Shown from the start but not enabled.
		isShow = true;
		setIsShow(true);
		isEnable=false;
	}
	// Update is called once per frame
	void Update () 
	{
		resize ();
	}
	
	void OnCollisionEnter2D(Collision2D coll) 
	{
		bttCollide(coll);
	}
	
	/// <summary>
	/// Sets off the bomb through SendMessage when the button acts.
	/// </summary>
	protected override void action(){
		Debug.Log("explosion");
		bom.SendMessage("explosion");
	}
}
