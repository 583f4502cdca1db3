/*
 * Spawns a pooled ball just below the bottom edge of the main camera's view and repeats every five
 * seconds, picking one of two prefabs by coin flip.
 */
using UnityEngine;

public class CreateBallScript : MonoBehaviour {
	public GameObject ball,ball2;
	public Camera camera;
	private float camera_height;
	private float camera_width;
	private float cameraX, cameraY;

	// Use this for initialization
	void Start () 
	{
		camera = (Camera) FindObjectOfType (typeof(Camera));
		
		// Orthographic size is half the view height, so doubling gives full height; width then
		// follows from aspect, e.g. size 5 and aspect 1.6 give 10 by 16.
		camera_height = Camera.main.orthographicSize * 2;
		camera_width = camera_height * Camera.main.aspect;
		
		ball.CreatePool();
		spawn();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Fixed()
	{
		
	}
	void spawn(){
		cameraX=Camera.main.transform.position.x;
		cameraY=Camera.main.transform.position.y;
		float posX= Random.Range(0.0f, camera_width);
		
		float rd = Random.Range(0.0f,1.0f);
		if(rd >= 0.5F)
		{
			// x is the left edge plus posX, so it lands anywhere across the view; y sits one unit
			// below the bottom edge.
			ball.Spawn(new Vector3(cameraX - camera_width/2 +posX,cameraY - camera_height/2 - 1,1));
		}
		else 
		{
			Debug.Log("2");
			ball2.Spawn(new Vector3(cameraX - camera_width/2 +posX,cameraY - camera_height/2 - 1,1));
		}
		// Re-schedules itself, which makes spawning repeat every 5 seconds.
		Invoke ("spawn",5f);
	}
}
