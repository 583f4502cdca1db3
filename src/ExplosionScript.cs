using UnityEngine;

public class ExplosionScript : MonoBehaviour {
	public AudioClip breakClip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// PlayOneShot lets several breaks overlap on one AudioSource.
	/// </summary>
	public void explosion(){
		audio.PlayOneShot(breakClip);
	}
}
