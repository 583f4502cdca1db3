using UnityEngine;

/// <summary>
/// Rises while swaying sideways, reversing horizontal direction after each 1-unit swing, and
/// recycles itself once above the top of the camera view.
/// </summary>
public class ballScript : MonoBehaviour {
	
	// y 值移動的值
	float cameraY;
	float camera_height;	
	bool isRight;
	float firstX; // 初始 x
	/// <summary>
	/// 隨機值
	/// </summary>
	float randomMaxX; // 隨機 x 向量值
	float vel;// 隨機 y 向量
	
	// Use this for initialization
	void Start () {
		// Full visible height of the orthographic camera, e.g. orthographicSize 5 gives 10 units.
		camera_height = Camera.main.orthographicSize * 2;
	}
	
	/// <summary>
	/// Runs on every reuse from the pool, so each ball gets a fresh swing origin, speed and size.
	/// </summary>
	void OnEnable()
    {
		isRight = true;
		firstX  = transform.position.x;
		float randomScaleValue = Random.Range(0.5f,1);
		vel = Random.Range(0.1f,0.5f);
		randomMaxX = Random.Range (0.2f, 0.5f);
		rigidbody2D.velocity = new Vector3(randomMaxX,vel,0.0f);
		transform.localScale = new Vector3(randomScaleValue, randomScaleValue, 1);
    }
	// Update is called once per frame
	void Update () {	
		cameraY = Camera.main.transform.position.y;
		// Each swing is measured from where the last one turned, so the path drifts with physics
		// rather than being pinned to the spawn x.
		if(transform.position.x - firstX >= 1 && isRight)	{
			
			randomMaxX *= -1;
			rigidbody2D.velocity = new Vector3(randomMaxX ,vel,0.0f);
			firstX = transform.position.x;
			isRight = false;
		}else if((firstX - transform.position.x) >= 1 && !isRight ){
		
			randomMaxX *= -1;
			rigidbody2D.velocity = new Vector3(randomMaxX ,vel,0.0f);
			firstX = transform.position.x;
			isRight = true;	
		}
		// Recycles one unit past the top edge: with camera y 0 and height 10, above y 6.
		if( rigidbody2D.transform.position.y > cameraY + camera_height/2 + 1){
			// 回收
			gameObject.Recycle();
		}
	}
}
