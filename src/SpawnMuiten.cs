using UnityEngine;

public class SpawnMuiten : MonoBehaviour {
    public GameObject arrow;
    
    public float minSpawnTime=0.75f;
	public float maxSpawnTime=2f;

	// Use this for initialization
	void  Start () {
		Invoke ("SpawnArrow",minSpawnTime);
	} 
	

	void  SpawnArrow () {
		// The next arrow is scheduled first, at a random gap between minSpawnTime and
		// maxSpawnTime. Arrows always appear at the same world point.
		Invoke ("SpawnArrow",Random.Range (minSpawnTime, maxSpawnTime));
		
		var pos = new Vector3 (-0.8f,3.7f,0);
		Instantiate (arrow, pos, Quaternion.identity);
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
