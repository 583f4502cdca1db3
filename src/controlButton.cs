/*
 * An on-screen arrow that places itself from the camera size, sets pressed while a touch lies on
 * it, and in FixedUpdate runs the character left or right. The run stops only when this arrow, its
 * paired arrow and the jump control are all unpressed.
 */
using UnityEngine;

public class controlButton : MonoBehaviour
{
	public Texture2D buttonOn;
	public Texture2D buttonOff;
	public MainCharControl character;
	public bool buttonIsOn;
	bool buttonMoved;
	public float PosX;
	public bool isRight;
	public bool isRun;
	public controlButton other;
	public ControlJumpScript jump;
	
	BoxCollider2D box;
	protected bool pressed;
	
	Rect buttonPosition = new Rect();
	// Use this for initialization
	void Start ()
	{
		setPositionController();
	}
	public void setPositionController() {
		box = gameObject.GetComponent<BoxCollider2D>();

		float camAxis = Camera.main.orthographicSize;
		float camAxisX = camAxis * Camera.main.aspect;
		if(!isRight) {
			transform.localScale = new Vector3(camAxis/5,camAxis/5,camAxis/5);
			// The left arrow sits 4/5 of the half-width left and 3/4 of the half-height down.
			// Example: size 5 and aspect 1.6 give -6.4, -3.75, and its pair goes 1.2 box widths to
			// the right.
			transform.localPosition = new Vector3(-4*camAxisX/5,-3*camAxis/4,10);
			other.transform.localPosition = new Vector3(-4*camAxisX/5 + 1.2f*box.size.x *transform.localScale.x,-3*camAxis/4,10);

		}
		else {
			// The right arrow only mirrors its scale; the left arrow's call sets its position.
			transform.localScale = new Vector3(-camAxis/5,camAxis/5,camAxis/5);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0)
		{
			// Each touch is checked until one is on this button, so moving and jumping can happen
			// together.
			for(int i=0; i < Input.touchCount; i++)
			{
				Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
				Vector2 pos2 = new Vector2(pos.x,pos.y);
				if ((collider2D == box.OverlapPoint(pos2)) && !character.isDead && character.isActive)
				{
					if(!pressed)
					{
						pressed = true;
					}
					break;
				}
				else if (jump.collider2D != box.OverlapPoint(pos2)) {
					if (pressed)
					{
						pressed = false;
					}
				}
				else if (!character.isActive || character.isDead) {
					if (pressed)
					{
						pressed = false;
					}
				}

			}
		}
		else if (pressed)
		{
			// With no touches at all, the arrow is released.
			pressed = false;
		}
	}
	
	void FixedUpdate() {
		if(pressed)
		{			
			if(isRight) {
				character.setMoveRight();
			}
			else {
				character.setMoveLeft();
			}
		}
		else if (!pressed && !other.pressed && !jump.pressed) {
			character.stopRun();
		}
	}
}
