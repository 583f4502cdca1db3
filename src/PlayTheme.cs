using UnityEngine;

public class PlayTheme : MonoBehaviour {
	public AudioClip[] themes;
	public int curPlay;

	// Use this for initialization
	void Start () {
		// Polls every second, starting after one second. A new theme starts only when nothing is
		// playing.
		InvokeRepeating("playRandomTheme", 1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void playRandomTheme(){
		if (audio.isPlaying)
			return;
		// The upper bound is exclusive. The same theme can repeat, and an empty themes array fails
		// here.
		curPlay = Random.Range(0, themes.Length);
		audio.clip = themes[curPlay];
		audio.Play ();
	}
}
