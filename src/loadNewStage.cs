/*
 * On the first entry of main char 2, shows the cut-scene object if one is set; otherwise it
 * records newScene as current and loads it at once. isactive stops later entries from firing
 * again.
 */
using UnityEngine;

public class loadNewStage : MonoBehaviour
{
	public string newScene;
	public GameObject castScreen;
	public SceneFadeInOut fade;

	public float timeCutScreen;

	private bool isactive;
	// Use this for initialization
	void Start ()
	{
		isactive = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isactive) {
		
		}

	}

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log("va cham");
		Debug.Log("other.name: " + other.gameObject.name);
		Debug.Log("isactive: " + isactive);
		if (other.gameObject.name == "main char 2" && !isactive) {
			Debug.Log("va cham 1: " + other.gameObject.name);
			// With a cut-scene set, no scene is loaded here.
			if (castScreen != null) {
				isactive = true;
				castScreen.SetActive(true);
				Debug.Log("load new scene");									
			}
			else {
				Debug.Log("load if null cast screen");
				isactive = true;
				GameManager.instance.setSceneByName(newScene);
				Application.LoadLevel(newScene);
			}
		}
	}
}
