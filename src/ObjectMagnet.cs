using UnityEngine;


/// <summary>
/// các đồ vật di chuyển dạng hút sắt .
/// </summary>
public class ObjectMagnet : MonoBehaviour {

	/// <summary>
	/// Pulled toward a nearby active magnet; a matching shape locks both in place, otherwise after
	/// the duration the pieces are sent back.
	/// </summary>
	public	Shapes	shape;
	
	Vector3 distance;
	Vector3	temp;

    GameObject[] magnets;
	
	public float moveSpeed = 30;
	GameObject curMagnet;
	bool isMagnet;
	
	public bool isCorrect = false;
	
	
	float lastTime;
	float duration = 2;
	Vector3 startPos;
	
	Vector3	returnObj;
	
	
	Vector3	tempVec;
	
	// Use this for initialization
	void Start () {
    	
		// Distance between the two marker points sets the attraction box: a magnet attracts only
		// within that x and y span.
		distance = GameObject.Find("MagnetPoint2").transform.position - GameObject.Find("MagnetPoint1").transform.position;
		 magnets = GameObject.FindGameObjectsWithTag("magnet");
		isMagnet = false;
		
		returnObj = GameObject.Find("returnObject").gameObject.transform.position;
		
		startPos = gameObject.transform.position;
		tempVec = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
		// đồ vật di chuyển ra sát nam châm .
		if(isMagnet){
			
			if( shape != curMagnet.GetComponent<ball_hut>().shape ){			
				
				// A wrong shape is held for duration seconds, measured from setBeMagnet, before
				// the mismatch is handled.
				if(Time.time - lastTime > duration){
					GameObject[] moveObjs = GameObject.FindGameObjectsWithTag("moveObject");
					foreach (GameObject obj  in moveObjs) {
						if(!obj.GetComponent<ObjectMagnet>().isCorrect){
							// Pieces past returnObj x go back to their start; others switch the
							// current magnet off and release this object.
							if( obj.gameObject.transform.position.x > returnObj.x ){
								obj.GetComponent<ObjectMagnet>().setReturn();
								
							}else{
								curMagnet.GetComponent<ball_hut>().setOff() ;
								isMagnet = false;
							}
						}
					}
				}
			}else{
				curMagnet.GetComponent<ball_hut>().isCorrect = true;
				isCorrect = true;
			}
		}
	}
	
	// Update is called once per frame vật lý
	void FixedUpdate () {
		
		// đồ vật di chuyển theo kiểu magnet
		if(isMagnet){
			tempVec = curMagnet.transform.position - transform.position;
			// Force grows with distance from the magnet, like a spring pulling toward it.
			rigidbody2D.AddForce(tempVec * moveSpeed);
		}else {
			foreach (GameObject magnet in magnets){
				
				// Takes the first magnet in tag order that is active, not yet matched and within
				// range.
				if(magnet.GetComponent<ball_hut>().isActive  && !magnet.GetComponent<ball_hut>().isCorrect ){
					
					if( Mathf.Abs(magnet.transform.position.x - transform.position.x) < Mathf.Abs(distance.x) ){
						
						if( Mathf.Abs(magnet.transform.position.y - transform.position.y) < Mathf.Abs(distance.y)){
							setBeMagnet(magnet);
							break;	
						}
					}					
				}
			}
		}
	}
	
	public	void	setReturn(){		
		isMagnet = false;		
		
		rigidbody2D.velocity = Vector3.zero;
		gameObject.transform.position =  startPos;
		
	}
	
	public void setOffMagnet(){
		isMagnet = false;		
		rigidbody2D.velocity = Vector3.zero;
	}
	
	private	void	setBeMagnet(GameObject mag){
		// lasttime de bo va phan tu quay ve luc ban dau
		lastTime = Time.time;
		
		// Registers this object on the magnet so its setOff can release it.
		mag.GetComponent<ball_hut>().moveObj = this.gameObject;
		curMagnet = mag;
		isMagnet = true;
	}
}
