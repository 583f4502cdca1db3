using UnityEngine;

public class stage1Script : MonoBehaviour {
	private GameObject mainChar;
	private float height,width;
	// Use this for initialization
	void Start () {
		mainChar=GameObject.Find("main char 2");
		// Visible width of the orthographic camera. For example, size 5 and aspect 16:9 give
		// height 10 and width about 17.8.
		height = 2f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
			
	}
	
	// Update is called once per frame
	void Update () {
		// Loads "scene2" when the hero is within 1 unit of the right edge of one screen width
		// centred on this object.
		if (mainChar.transform.position.x>transform.position.x+width/2 -1) 
		{	
			Application.LoadLevel("scene2");
		}
	}
}
