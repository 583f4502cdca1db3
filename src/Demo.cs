/*
 * On mouse release, spawns the partical prefab at this object's position, then destroys this
 * object.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
	public GameObject partical;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUp () {
		Instantiate(partical, gameObject.transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
