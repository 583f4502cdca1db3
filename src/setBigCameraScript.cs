using UnityEngine;

public class setBigCameraScript : MonoBehaviour {
	public cameraStage3Script camera;
	public GameObject character;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D col)
    {
       // Matched by name, so any object with the same name as character also triggers this.
       if (col.gameObject.name == character.name)
       {
            camera.setBig();
       }
    }
}
