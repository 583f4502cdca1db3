using UnityEngine;

public class buc3Script : ButtonScript {
	// Use this for initialization
	void Start () {
		isShow=true;
		// The button starts hidden and is shown by bucScript's action.
		setIsShow (false);
	}
	
	// Update is called once per frame
	void Update () {
		resize ();
	}

	void OnCollisionEnter2D(Collision2D coll) 
	{
		bttCollide (coll);
	}

	protected override void action ()
	{
		GameObject.Find ("buc.").GetComponent<bucScript> ().show ();
	}
}
