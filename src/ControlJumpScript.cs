using UnityEngine;

/// <summary>
/// On-screen jump button: sized and placed by the camera view, and held down while any touch stays
/// on it.
/// </summary>
public class ControlJumpScript : MonoBehaviour {
	
	public MainCharControl character;
	CircleCollider2D box;
	private Vector2 input; 
	private Vector2 originAxis; 
	private Vector2 deltaAxis;
	public bool pressed;
	// Use this for initialization
	void Start () {
		setPositionController ();
	}
	

	public void setPositionController()
	{
		box = gameObject.GetComponent<CircleCollider2D>();
		float camHeight = Camera.main.orthographicSize;
		float camWidth = Camera.main.aspect * camHeight;
		// Scale is one fifth of the half height, so it looks the same size on any orthographic
		// zoom.
		transform.localScale = new Vector3 (camHeight / 5.0f, camHeight / 5.0f, camHeight / 5.0f);
		// Placed at 4/5 of the half width right of centre and 3/4 of the half height below it,
		// toward the lower right corner.
		transform.localPosition = new Vector3 (camWidth * 4.0f / 5.0f, camHeight * -3.0f / 4.0f, 10.0f);
	}

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			// The search stops at a touch on the button, so a second finger elsewhere does not
			// release it.
			for(int i=0; i< Input.touchCount; i++){
				Vector3 worldPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
				Vector2 point = new Vector2( worldPosition.x, worldPosition.y);

				if(collider2D == box.OverlapPoint(point) && !character.isDead && character.isActive)
				{
					if(!pressed)
					{
						pressed=true;
					}
					break;
				}
				else
				{
					if(pressed)
					{
						pressed=false;
					}
				}

			}
		} else {
			if(pressed)
			{
				pressed=false;
			}
		}
		

	}
	/// <summary>
	/// Jumping is applied in FixedUpdate, so the controller is called each physics step while the
	/// button is held.
	/// </summary>
	void FixedUpdate()
	{
		if(pressed)
		{
			character.setJump();
		}
		
		
	}

}
