using UnityEngine;

/// <summary>
/// Gate that turns toward its target when active is called and kills "main char 2" when it enters.
/// </summary>
public class gateStage3Script : MonoBehaviour
{
	public Animator ani;
	public GameObject target;
	public float angle;
	public AudioClip sound;
	public AudioSource player;

	private Vector3 temp;
	// Use this for initialization
	void Start ()
	{
		temp = target.transform.position - transform.position;
		// Abs keeps the angle from 0 to 90, so direction is lost. Example: dx 2, dy 2 gives 45.
		angle = Mathf.Atan(Mathf.Abs(temp.y/temp.x))*Mathf.Rad2Deg;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void active() {
		player.PlayOneShot(sound);
		ani.SetTrigger ("active");
		// Worked out again because the target may have moved since Start.
		temp = target.transform.position - transform.position;
		angle = Mathf.Atan(Mathf.Abs(temp.y/temp.x))*Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler( new Vector3(0f, 0f, angle) );
	}

	public void idle() {
		ani.SetTrigger ("idle");
	}

	void OnTriggerEnter2D(Collider2D col) {
		 if (col.gameObject.name == "main char 2") {
			col.gameObject.SendMessage ("dieTree");
		}
	}
}
