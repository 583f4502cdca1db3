/*
 * Sets the thunder animation triggers, plays a random thunder clip and shows the ghost object.
 * Each of these runs through a method invoked by name.
 */
using UnityEngine;

public class ThunderLight : MonoBehaviour {
    Animator anim;
    public AudioClip[] clips;
    int curPlay;
    public GameObject ghost;
	// Use this for initialization
	void Start () {
        anim = (Animator)gameObject.GetComponent("Animator");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void goThunder()
    {
        anim.SetTrigger("goThunder");
    }
    void goThunder2()
    {
        anim.SetTrigger("goThunder2");
    }
    void playThunderSound()
    {
       // With int arguments Random.Range excludes the maximum, so three clips give an index of 0,
       // 1 or 2. An empty array gives 0, and clips[0] then throws.
       curPlay=Random.Range(0,clips.Length);
        audio.PlayOneShot(clips[curPlay]);
    }
    void fadeGhost()
    {
        Debug.Log("fade in");
        ghost.SetActive(true);
    }
}
