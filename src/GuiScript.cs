/*
 * Draws a square IMGUI toggle in the top-left corner, sized from the screen width, and moves
 * menuText near the camera's top-left edge. A press flips buttonIsOn only while the character is
 * alive and active and the menu's button is off. Turning it on calls dieTree on the object named
 * "main char 2", and restart clears the toggle.
 */
using UnityEngine;



public class GuiScript : MonoBehaviour {


	private Rect buttonPosition = new Rect(5,5, 40, 40);
	public Texture2D buttonOn;
	public Texture2D buttonOff;

	private bool buttonIsOn = false;
	private bool buttonMoved = false;

	public GameObject menuText;
	public menuScript menu;
	public MainCharControl charcontrol;

	// Use this for initialization
	void Start () {
		// On a 1500-pixel-wide screen x and y are both 15, and width and height are both 100.
		buttonPosition.x = Screen.width / 100f;
		buttonPosition.y = buttonPosition.position.x;
		buttonPosition.width = Screen.width / 15f;
		buttonPosition.height = buttonPosition.width;
		if (menuText != null) {
						// X is one eleventh of the half-width in from the left camera edge, and Y
						// is 3.5 times closer to the top than to the centre.
						menuText.transform.localPosition = new Vector3 (-Camera.main.orthographicSize * Camera.main.aspect + Camera.main.orthographicSize * Camera.main.aspect / 11, Camera.main.orthographicSize - Camera.main.orthographicSize / 3.5f, 10f);
				}

	}

	void OnGUI(){
		GUI.backgroundColor = Color.clear;
		if (GUI.Button(buttonPosition, buttonIsOn? buttonOn : buttonOff ) && 
		    !charcontrol.isDead && !menu.buttonIsOn && charcontrol.isActive) {
			buttonIsOn = !buttonIsOn;
			if (buttonIsOn){
				GameObject.Find("main char 2").GetComponent<CharBehaviourScript3>().dieTree();
			}
		}
	}

	public void restart() {
		buttonIsOn = false;
	}

}
