/*
 * When the visible, living main character enters this trigger, it tells a MonsterControl to fire.
 * When the object named by target enters, it stops the monster and fires three times.
 */
using UnityEngine;

public class BodyMonsterControl : MonoBehaviour {
	public MonsterControl control;
	public string target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name.Equals("main char 2") && coll.gameObject.GetComponent<MainCharControl45>().isVisible && !coll.gameObject.GetComponent<MainCharControl>().isDead) {
			control.fire();
		}
		if (coll.gameObject.name.Equals(target)) {
			control.stopMove();
			// Invoke needs a method name on this component, so fire() wraps control.fire(). The
			// delays of 0, 2 and 4 seconds space the shots two seconds apart.
			Invoke("fire",0);
			Invoke("fire",2);
			Invoke("fire",4);
		}
	}

	void fire() {
		control.fire();
	}
}
