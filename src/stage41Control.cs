/*
 * Hides the menu and GUI in Awake and plays its two clips through methods invoked by name. On
 * endCastScreen it stores "stage4-s2-2" with GameManager and loads that level.
 */
using UnityEngine;

public class stage41Control : MonoBehaviour {
    public AudioClip audio_Looking_back;
    public AudioClip audio_my_life;
    public GameObject menu;
    public GameObject gui;
	// Use this for initialization
    void Awake()
    {
        // This runs in Awake so both objects are hidden before any Start call in the scene. If
        // either field is unassigned, this line throws.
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
        GameManager.instance.setSceneByName("stage4-s2-2");
        Application.LoadLevel("stage4-s2-2");

    }
    void startAudioLookingBack()
    {
        audio.PlayOneShot(audio_Looking_back);
    }
    void startAudioMylife()
    {
        audio.PlayOneShot(audio_my_life);
    }
}
