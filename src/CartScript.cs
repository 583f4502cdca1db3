/*
 * Plays the attached audio while the rigidbody's horizontal speed is above 0.2 and stops it once
 * the speed drops below 0.2. The isMoving flag makes playback start only once for each movement.
 */
using UnityEngine;

public class CartScript : MonoBehaviour {
    bool isMoving;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if (isMoving && audio.isPlaying) return;
        
	}
    void FixedUpdate()
    {
        // The stop check runs before the start check, so a cart that slows below 0.2 is marked
        // stopped, and the start check in the same step then sees the low speed and does nothing.
        if (audio.isPlaying)
        {
            if(Mathf.Abs( rigidbody2D.velocity.x)<0.2f)
            {
                audio.Stop();
                isMoving=false;
            }
        }
        if (!isMoving)
        {
            if (Mathf.Abs(rigidbody2D.velocity.x) > 0.2f)
            {
                startMove();
            }
        }
    }
    void startMove()
    {
        isMoving = true;
        audio.Play();
    }
}
