/*
 * Drops a set of ground pieces after a short delay and puts them back in place through reset.
 * Reset uses the position and rotation captured in Start.
 */
using UnityEngine;

public class FallGround : MonoBehaviour,ITest {
	public GameObject[] grs;
	public GameObject playSound;
	Vector3 startpoint;
	Quaternion rotation;
	// Use this for initialization
	void Start () {
		startpoint=transform.position;
		rotation=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This only schedules the fall. The pieces become dynamic 0.4 seconds later, in
	/// makeFallAfterDelay.
	/// </summary>
	void makeFall(){
		Invoke("makeFallAfterDelay",0.4f);
		
	}
	void makeFallAfterDelay(){
		playSound.SendMessage("playFall");
		foreach(GameObject gr in grs)
		{
			gr.rigidbody2D.isKinematic=false;
			gr.rigidbody2D.fixedAngle=false;
		}
		explosion();
	}
	void explosion(){
		
		// A trigger collider no longer blocks bodies, so anything resting on this platform falls
		// through.
		collider2D.isTrigger=true;
	}
	/// <summary>
	/// Undoes makeFallAfterDelay: the pieces become kinematic with a fixed angle again, the
	/// collider becomes solid, and this object returns to its Start pose. The pieces' own positions
	/// are not restored here.
	/// </summary>
	public void reset(){
		foreach(GameObject gr in grs)
		{	
			gr.rigidbody2D.isKinematic=true;
			gr.rigidbody2D.fixedAngle=true;
		}
		collider2D.isTrigger=false;
		transform.position=startpoint;
		transform.rotation=rotation;
	}
}
