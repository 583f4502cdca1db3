/*
 * Hides the menu and GUI in Awake and plays one clip through playItry. On endCastScreen it stores
 * "stage4-s1" in GameManager and loads that level.
 */
using UnityEngine;

public class CastScreenStage3Control : MonoBehaviour {
    public AudioClip itry;
    public GameObject menu;
    public GameObject gui;
	// Use this for initialization
    void Awake()
    {
        menu.SetActive(false);
        gui.SetActive(false);
    }
    void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
    void endCastScreen()
    {
        // The same string goes to both calls, so the recorded scene and the loaded scene always
        // match.
        GameManager.instance.setSceneByName("stage4-s1");
        Application.LoadLevel("stage4-s1");

    }
    void playItry()
    {
        audio.PlayOneShot(itry);
    }
}
