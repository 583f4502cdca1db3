/*
 * Hides the menu and GUI on wake, then offers four methods that each play one clip as a one-shot
 * on this object's audio source, so overlapping calls layer instead of cutting each other off.
 */
using UnityEngine;

public class Stage45Control : MonoBehaviour
{
	public AudioClip audio_didi ;
	public AudioClip audio_shedie;
	public AudioClip audio_nono;
	public AudioClip audio_whereare;

	public GameObject menu;
	public GameObject gui;

	// Use this for initialization
	void Awake () {
		menu.SetActive (false);
		gui.SetActive (false);
	}

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void endCastScreen() {

	}

	
	void playAudioDidI() {
		audio.PlayOneShot(audio_didi);
	}
	void playAudioSheDie() {
		audio.PlayOneShot(audio_shedie);
	}
	void playAudioNono() {
		audio.PlayOneShot(audio_nono);
	}
	void playAudioWhereAre() {
		audio.PlayOneShot(audio_whereare);
	}

}
