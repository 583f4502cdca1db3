using UnityEngine;

/// <summary>
/// Plays fall and break sounds by name, for example from animation events.
/// </summary>
public class playSoundScript : MonoBehaviour
{
	public AudioClip fall;
	public AudioClip breakSplitStone;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void playFall() {
		audio.PlayOneShot(fall);
	}
	void playBreak() {
		audio.PlayOneShot (breakSplitStone);
	}
}
