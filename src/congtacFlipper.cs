/*
 * A ButtonScript that, when pressed by collision, sends "flipper" to the flipper object. Start and
 * reset both show it and set isEnable false, and reset also sends "closeLight".
 */
using UnityEngine;

public class congtacFlipper : ButtonScript, ITest {
	public GameObject flipper;
	
	void Start() {
		isShow = true;
		setIsShow(true);
		isEnable = false;
	}
	
	void Update() {
		resize ();
	}

	void OnCollisionEnter2D(Collision2D coll) {
		bttCollide(coll);
	}

	protected override void action() {
		Debug.Log("flipper");
		flipper.SendMessage("flipper");
	}

	public void reset() {
		flipper.SendMessage("closeLight");
		isShow = true;
		setIsShow(true);
		isEnable = false;
	}
}
