/*
 * In each physics step, sets this object's rigidbody velocity to the target's velocity scaled by
 * multiSpeedBy, on X, Y or both. The object therefore drifts at a fraction of the target's speed.
 */
using UnityEngine;

public class ParallaxFollowScript : MonoBehaviour {
    public enum FollowAxis {X,Y,XY};
    public FollowAxis followAxis=FollowAxis.XY;
    public GameObject targetFollow;
	public float multiSpeedBy=0.5f;
    private Vector3 temp;
	// Use this for initialization
	void Start () {
        temp = new Vector3(0, 0, 0);
        
	}
	
    void FixedUpdate()
    {
        // With no target assigned, this object's velocity is left untouched.
        if (targetFollow)
        {
            switch (followAxis)
            {
                case FollowAxis.XY:
                    // Example: a target velocity of (4, -2) with multiSpeedBy 0.5 gives (2, -1).
                    // The 2D velocity converts to a Vector3 with z set to 0.
                    temp = targetFollow.rigidbody2D.velocity*multiSpeedBy ;
                    break;
                case FollowAxis.X:
                    temp.x = targetFollow.rigidbody2D.velocity.x * multiSpeedBy;
                    // The other axis is set to zero so the object does not move vertically in X
                    // mode.
                    temp.y = 0;
                    break;
                case FollowAxis.Y:
                    temp.y = targetFollow.rigidbody2D.velocity.y*multiSpeedBy;
                    temp.x = 0;
                    break;
            }
            
            gameObject.rigidbody2D.velocity = temp;
        }
    }
}
