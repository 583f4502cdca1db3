using UnityEngine;

public class ghostScript : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// A fadeIn message sent here finds a receiver and does nothing.
    /// </summary>
    void fadeIn()
    {

    }
}
