using UnityEngine;

/// <summary>
/// Switches found by name; pressing A raises B and lifts the ground cover.
/// </summary>
public class ctA : ButtonScript {
    
	// Use this for initialization
	void Start () {
		isShow = true;
		setIsShow(true);
	}
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		bttCollide(coll);		
	}	
	
	protected override	void	action(){
		// Requires scene objects named cong_tacB and ground_che.
		GameObject.Find("cong_tacB").GetComponent<ctB>().show();
		GameObject.Find("ground_che").GetComponent<GroundChe>().hide();
	}
}
