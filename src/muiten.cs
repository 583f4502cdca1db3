/*
 * An arrow that waits for RockDetected or CharDetected, makes the bow shoot, then flies toward
 * rock or body until it reaches it and attaches there as a child. While isActive is true, touching
 * "main char 2" kills it. reset undoes the parenting and restores the starting transform and
 * flags.
 */
using UnityEngine;

public class muiten : MonoBehaviour,ITest {
	
	private bool isActive;
	
	[SerializeField]
	bool isRock;
	
	[SerializeField]
	bool isChar;
	

	[SerializeField]
	public GameObject body,rock;
	
	public cupidScript bow;
	
	public bool RockDetected;
	public bool CharDetected;
	public float minrange=-7,maxrange=-3;
	public float minrangeAr=100,maxrangeAr=150;
	
	private Vector3 target;
	private Vector3 startpoint;
	private Quaternion startrotation;
	private float step;
	
	/// <summary>
	/// Static, so it is shared by every muiten instance: once one arrow arrives, all of them stop
	/// moving until a reset.
	/// </summary>
	public static bool isStop=false;
	void Start () 
	{
		RockDetected=false;
		CharDetected=false;
		isActive=true;
		isStop=false;
		isRock=false;
		isChar=false;
		startpoint=transform.position;
		startrotation=transform.rotation;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void FixedUpdate () 
	{
		// The first detection wins: once isRock or isChar is set, neither check passes again, and
		// rock is checked before char in the same step.
		if(RockDetected==true && isRock==false && isChar==false)
		{
			isRock=true;
			bow.shoot();
		}
		if(CharDetected==true && isRock==false && isChar==false)
		{
			isChar=true;
			Debug.Log("1");
			bow.shoot();
		}
		if(isRock==true || isChar==true)
		{
			if(isStop==false)
			{
				// Distance per physics step; in FixedUpdate, deltaTime is the fixed step, so 0.02
				// s gives 0.2 units.
				step = 10* Time.deltaTime;
				
				if(isChar==true)
				{
					Debug.Log("2");
					target = body.transform.position;
					transform.position = Vector3.MoveTowards(transform.position,target, step );
				}else if(isRock==true)
				{
					target = rock.transform.position;
					transform.position = Vector3.MoveTowards(transform.position,target, step );
				}
				
				// MoveTowards lands exactly on the target once it is within step, so this equality
				// can be reached.
				if(transform.position==target)
				{	
					isStop=true;
					if(isRock==true)
					{
						
						Debug.Log("3");
						transform.parent=rock.transform;
						// Only a rock hit turns off the kill trigger; a char hit leaves isActive
						// true.
						isActive=false;
					}else if(isChar==true)
					{
						Debug.Log("4");
						transform.parent=body.transform;
					}
				}
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) 
	{
		if(other.gameObject.name=="main char 2" && isActive==true)
		{
			other.gameObject.GetComponent<CharBehaviourScript3>().dieTree();
		}
	}
	public void reset(){
		RockDetected=false;
		CharDetected=false;
		isActive=true;
		isStop=false;
		isRock=false;
		isChar=false;
		transform.parent=null;
		transform.position=startpoint;
		transform.rotation=startrotation;
		// Parenting keeps world scale by changing localScale, so after unparenting it is set back
		// to 1.
		transform.localScale=new Vector3(1,1,1);
	}
}
