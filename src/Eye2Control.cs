using UnityEngine;

/// <summary>
/// Pupil that looks left or right through animator triggers.
/// </summary>
public class Eye2Control : MonoBehaviour {
	bool isRight;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
	}
	
	/// <summary>
	/// isRight is stored but not read in this class.
	/// </summary>
	public void setToRight(bool isRight) {
		this.isRight = isRight;
		if (isRight) {
			anim.SetTrigger("toRight");
		} else {
			anim.SetTrigger("toLeft");
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
