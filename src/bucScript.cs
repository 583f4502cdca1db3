using UnityEngine;

public class bucScript : ButtonScript {
	// Use this for initialization
	void Start () {
		isShow = true;
		setIsShow (true);
		// The button stays disabled until buc2Script's action enables it. Its own action then
		// reveals "buc. 3".
		isEnable = false;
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
		GameObject.Find ("buc. 3").GetComponent<buc3Script> ().show ();
	}
}
