/*
 * Wall that, on explosion, plays the shared explosion sound, creates a particle object and
 * deactivates itself. reset shows it again at its Start position.
 */
using UnityEngine;

public class WallScript : MonoBehaviour,ITest {
	public GameObject partical;
	Vector3 startpoint;
	// Use this for initialization
	void Start () {
		startpoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void explosion(){
		// The sound object is looked up by the name "explosion Sound" on every call. If no object
		// has that name, Find returns null and this line throws.
		GameObject.Find("explosion Sound").GetComponent<ExplosionScript>().explosion();
		Instantiate(partical,gameObject.transform.position,Quaternion.identity);
		gameObject.SetActive(false);
	}
	public void reset(){
		gameObject.SetActive(true);
		transform.position=startpoint;
	}
}
