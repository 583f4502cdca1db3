/*
 * Plays voice clips and then switches to the next scene. Nothing in the class calls these methods,
 * so they run only when invoked by name.
 */
using UnityEngine;

public class CastScreen0Control : MonoBehaviour {
    public AudioClip audio_whoisthere;
    public AudioClip audio_whoami;
    public AudioClip wait;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void playWhoIsThere()
    {
        audio.PlayOneShot(audio_whoisthere);
    }
    void playWhoAmI()
    {
        audio.PlayOneShot(audio_whoami);
    }
    void playWait()
    {
        audio.PlayOneShot(wait);
    }
    /// <summary>
    /// Records "scene2" with GameManager before loading that level, so the stored name matches the
    /// level that loads.
    /// </summary>
    void endCastScreen()
    {
        GameManager.instance.setSceneByName("scene2");
        Application.LoadLevel("scene2");

    }
}
