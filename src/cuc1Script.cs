/*
 * setTarget stores a target, turns the animator on and fires its thu nho trigger. gotele then
 * moves the object to the target's x and y, keeping its own z, sets gravity scale to 1, fires
 * phong to and turns the animator off one second later.
 */
using UnityEngine;

public class cuc1Script : MonoBehaviour, ITest
{
	public GameObject _target;

	private Animator ani;

	private Vector3 startpoint;
	private Quaternion rotation;

	// Use this for initialization
	void Start ()
	{
		ani = gameObject.GetComponent<Animator>();
		ani.enabled = false;		
		startpoint = transform.position;
		rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void gotele()
	{
		// With no target set, for example right after reset, gotele does nothing.
		if (_target != null) {
			transform.position = new Vector3(_target.transform.position.x,_target.transform.position.y,transform.position.z);
			rigidbody2D.gravityScale = 1;
			ani.SetTrigger("phong to");
			Invoke ("disableAnimator",1f);
		}
	}

	void disableAnimator()
	{
		ani.enabled = false;
	}

	public void setTarget(GameObject target)
	{
		_target = target;
		ani.enabled = true;
		ani.SetTrigger("thu nho");
	}

	#region ITest implementation

	public void reset ()
	{
		ani.enabled = false;
		_target = null;
		rigidbody2D.gravityScale = 1;
		transform.position = startpoint;
		transform.rotation = rotation;
	}

	#endregion
}
