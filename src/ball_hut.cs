using UnityEngine;


/// <summary>
/// Ball hut script.
/// 
/// magnet hut sat .
/// </summary>
public class ball_hut : MonoBehaviour {

	/// <summary>
	/// Magnet point; after setOff it stays inactive for offDuration seconds, or permanently while
	/// isKeepOff is set.
	/// </summary>
	public Shapes shape;	
	
	// đồ vật đang bị hút .
	public GameObject moveObj;
	
	// kích hoạt hút sắt .
	public bool isActive = true;
	
	// đúng hình dạng
	public bool isCorrect;
	
	// lúc tắt be tat luon
	public bool isKeepOff;
	
	float offDuration = 5; 
	
	// Use this for initialization
	void Start () {
		isCorrect = false;
	}
	
	void Update(){
		if(isKeepOff){
			isActive = false;
		}
	}
	
	public void setOff(){
		isActive = false;
		isCorrect = false;
		
		if(moveObj != null){
			moveObj.GetComponent<ObjectMagnet>().setOffMagnet();
			moveObj = null;
		}
		// Rearms through Invoke after 5 seconds; isKeepOff overrides that every frame.
		Invoke("setOn", offDuration);	
	}
	
	private void setOn(){
		isActive = true;
	}
}
