using UnityEngine;

/// <summary>
/// Title screen button; the name field picks play, more games or rate.
/// </summary>
public class ButtonControler : MonoBehaviour
{
	public CommonScripts commonScripts;
	BoxCollider2D box;
	public string name;
	protected bool pressed;
	public Animator anim;

	// Use this for initialization
	void Start ()
	{
		box = gameObject.GetComponent<BoxCollider2D>();
	}

	void Invoke ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 pos2 = new Vector2(pos.x,pos.y);
			// Compares the own collider with the OverlapPoint result, true only when the touch is
			// on this box.
			if ((collider2D == box.OverlapPoint(pos2)) && !pressed && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				pressed = true;
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 pos2 = new Vector2(pos.x,pos.y);
			if ((collider2D == box.OverlapPoint(pos2)) && !pressed)
			{
				pressed = true;
			}
		}

		if (pressed)
		{
			if (name.Equals("play")) {
				anim.SetTrigger("disappear");
				// Waits 1.5 seconds so the disappear animation can play before the scene changes.
				Invoke("Play", 1.5f);
			}
			else if (name.Equals("moregame")) {
				MoreGame();
			}
			else if (name.Equals("rate")) {
				Rate();
			}
			// Cleared in the same frame; only the frame a touch or click begins presses, so a held
			// press acts once.
			pressed = false;
		}
	}

	void Play() {
		commonScripts.HideAdmob();
		Application.LoadLevel("scene1");
	}

	void MoreGame() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=BELVOTRO");
	}

	void Rate() {
		Application.OpenURL("https://www.facebook.com/examplegamepage");
	}
}
