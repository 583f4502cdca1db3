/*
 * Hides the menu and GUI objects as soon as the cast screen wakes. It then offers methods, invoked
 * by name, that play its two voice clips and move on to "scene3".
 */
using UnityEngine;

public class CastScreenStage1 : MonoBehaviour {
    public AudioClip audio_i_remember_a_girl;
    public AudioClip hello;
    public GameObject menu;
    public GameObject gui;
	// Use this for initialization
    void Awake()
    {
        // This is done in Awake rather than Start so both objects are hidden before any Start call
        // in the scene. An unassigned reference throws here.
        menu.SetActive(false);
       gui.SetActive(false);
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void playIRemember()
    {
        audio.PlayOneShot(audio_i_remember_a_girl);
    }
    void playHello()
    {
        audio.PlayOneShot(hello);
    }
    /// <summary>
    /// GameManager is given the scene name first, and then the level with that same name is loaded.
    /// </summary>
    void endCastScreen()
    {
        GameManager.instance.setSceneByName("scene3");
        Application.LoadLevel("scene3");

    }
}
