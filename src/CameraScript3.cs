/*
 * Keeps the camera's x equal to the x of the object named "main char 2" while that x is between 0
 * and 80, and leaves the camera's own y and z unchanged.
 */
using UnityEngine;

public class CameraScript3 : MonoBehaviour {
private float offsetXCamera_Nui;
private float offsetYCamera_Nui;
private float offsetXCamera_Moon;
private float offsetYCamera_Moon;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // An x above 80 matches neither branch, so the camera stays at its last position near 80.
        // An x below 0 pins the camera at 0.
        if(GameObject.Find("main char 2").transform.position.x >= 0 && GameObject.Find("main char 2").transform.position.x <= 80){
            Vector3 newPos = new Vector3(GameObject.Find("main char 2").transform.position.x,transform.position.y,transform.position.z);
            transform.position = newPos;
        }else if(GameObject.Find("main char 2").transform.position.x < 0){
            transform.position = new Vector3(0,transform.position.y,transform.position.z);
        }
    }//Update
}
