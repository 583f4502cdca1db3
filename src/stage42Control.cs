/*
 * Hides the menu and GUI on Awake and plays its two clips on request. On endCastScreen it records
 * "stage4c3" with GameManager and loads that level.
 */
using UnityEngine;

public class stage42Control : MonoBehaviour {
    public AudioClip audio_theplace;
    public AudioClip audio_buti;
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
        // GameManager is updated first, so the name it holds matches the level that
        // Application.LoadLevel then loads.
        GameManager.instance.setSceneByName("stage4c3");
        Application.LoadLevel("stage4c3");

    }
    void playThePlace()
    {
        audio.PlayOneShot(audio_theplace);
    }
    void playButI()
    {
        audio.PlayOneShot(audio_buti);
    }
}
