/*
 * Hides the menu and GUI in Awake and plays a single voice clip on request. On endCastScreen it
 * records "scene4" with GameManager and then loads that level.
 */
using UnityEngine;

public class CastScreenStage2 : MonoBehaviour {
    public AudioClip shestole;
    public GameObject menu;
    public GameObject gui;
	// Use this for initialization
    void Awake()
    {
        // Both references are used without a null check, so each must be assigned.
        menu.SetActive(false);
        gui.SetActive(false);
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void startAudioSheStole()
    {
        audio.PlayOneShot(shestole);
    }
    void endCastScreen()
    {
        GameManager.instance.setSceneByName("scene4");
        Application.LoadLevel("scene4");
        
    }
}
