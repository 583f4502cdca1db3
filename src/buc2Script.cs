using UnityEngine;

public class buc2Script : ButtonScript {
	// Use this for initialization
	void Start () {
		isShow=true;
		setIsShow (true);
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
		Debug.Log ("va cham 2");
		// Both objects are found by name and must exist when this fires.
		GameObject.Find ("gai").GetComponent<gaiScript> ().stop ();
		GameObject.Find ("buc.").GetComponent<bucScript> ().isEnable = true;
	}
}
