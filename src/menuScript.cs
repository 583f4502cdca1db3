/*
 * Draws a menu toggle button with immediate-mode GUI. While the character is grounded and alive, a
 * press either pauses it by removing control and showing the menu, or resumes it by restoring
 * control and hiding the menu.
 */
using UnityEngine;

public class menuScript : MonoBehaviour
{
	public Texture2D buttonOn;
	public Texture2D buttonOff;
	public MainCharControl character;
	public GameObject menuText;
	public bool buttonIsOn;
	bool buttonMoved;

	public GameObject menu;
	public bool isActive;

	Rect buttonPosition = new Rect(50,5,40,40);	
	// Use this for initialization
	void Start ()
	{
		// The button is a square one fifteenth of the screen width. x starts at 1/100 of the width
		// and y copies it, then x is pushed right by one width. Example: 1500 wide gives a 100
		// square at x 115, y 15.
		buttonPosition.x = Screen.width / 100f;
		buttonPosition.y = buttonPosition.position.x;
		buttonPosition.width = Screen.width / 15f;
		buttonPosition.height = buttonPosition.width;

		buttonPosition.x += buttonPosition.width;

		if (menuText != null) {
			menuText.transform.localPosition = new Vector3(-Camera.main.orthographicSize * Camera.main.aspect + Camera.main.orthographicSize * Camera.main.aspect/4.5f, Camera.main.orthographicSize - Camera.main.orthographicSize /3.5f,10);
		}

	}
	
	void OnGUI()
	{
		GUI.backgroundColor = Color.clear;
		if(GUI.Button(buttonPosition, buttonIsOn ?  buttonOn : buttonOff) && character.grounded && !character.isDead)
		{
			if (character.isActive && !menu.activeSelf) {
				buttonIsOn = !buttonIsOn;
				if(buttonIsOn)
				{
					Debug.Log("ON");
					character.deActive();
					menu.SetActive(true);
				}
			}
			else if (!character.isActive && menu.activeSelf) {
				buttonIsOn = !buttonIsOn;
				if(!buttonIsOn)
				{
					buttonIsOn = !buttonIsOn;
					Debug.Log("OFF");
					buttonIsOn = false;
					character.resetControl();
					menu.SetActive(false);					
				}
			}
		}
	}
	
	public void restart() {
		buttonIsOn = false;

	}
}
