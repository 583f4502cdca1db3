using UnityEngine;

public class ctB : ButtonScript {
	
	// Use this for initialization
	void Start () {
		isShow = true;
		setIsShow(false);
	}
	
	// Update is called once per frame
	void Update () {
		resize();
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		bttCollide(coll);		
	}	
	
	/// <summary>
	/// Raises switch A and lowers the ground cover again.
	/// </summary>
	protected override	void	action(){
		GameObject.Find("cong_tacA").GetComponent<ctA>().show();
		GameObject.Find("ground_che").GetComponent<GroundChe>().show();
	}
}
