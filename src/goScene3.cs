/*
 * When "main char 2" enters this trigger, shows castScreen's object and mutes woodSmashAudio's
 * audio source.
 */
using UnityEngine;

public class goScene3:MonoBehaviour {
	public CastScreenStage1 castScreen;
	public GameObject woodSmashAudio;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.name=="main char 2")
		{
			castScreen.gameObject.SetActive(true);
			woodSmashAudio.audio.volume=0;
		}
			
	}
}
