/*
 * A diamond that kills "main char 2" on contact by sending it dieTree. On an explosion message it
 * spawns a particle effect and hides itself; reset shows it again at its start.
 */
using UnityEngine;

public class kimcuongScript : MonoBehaviour,ITest {
	public GameObject partical;

	private Vector3 startpoint;
	// Use this for initialization
	void Start () {
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void explosion()
	{
		Instantiate(partical, gameObject.transform.position, Quaternion.identity);
		gameObject.SetActive(false);
	}
	public void reset(){
		gameObject.SetActive(true);
		transform.position=startpoint;
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.name=="main char 2")
		{
			col.gameObject.SendMessage("dieTree");
		}
	}
}
