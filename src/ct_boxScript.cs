/*
 * The first time the object named PushCollider enters, plays the box's push animation and sound.
 * For a typed box that is not yet active, it also hides every other box, shows this box's key and
 * marks it active. reset restores the position and rearms.
 */
using UnityEngine;

public class ct_boxScript : MonoBehaviour
{
	public S4C3Box box;


	private Vector3 start;
	private bool ispushed;
	// Use this for initialization
	void Start ()
	{
		start = transform.position;
		ispushed = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "PushCollider" && !ispushed) {
			ispushed = true;
			box.anim.SetBool("isPush",true);
			box.source.audio.PlayOneShot(box.sound);
			if (box.type == S4C3Box.BoxType.None) return;
			
			if (box.isActive == false){
				foreach (S4C3Box otherBox in box.otherBoxs) {
					otherBox.hideBox();
				}
				box.showKey();
				box.isActive = true;
			}
		}
	}
	
	public void reset()
	{
		transform.position = start;
		ispushed = false;
	}
}
