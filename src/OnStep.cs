using UnityEngine;

/// <summary>
/// Spawns pooled dust when this trigger leaves ground, such as on take-off.
/// </summary>
public class OnStep : MonoBehaviour {
	
	public	GameObject	spawnPos;
	
	// prefab dat vao cho instance ra.
	public	GameObject	dustPreb;
	public	GameObject	musclePreb;
	
	
	GameObject	temp;
	// Use this for initialization
	void Start () {
		// Creating the pool in Start lets Spawn reuse dust objects.
		dustPreb.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "ground"){
			temp = dustPreb.Spawn(spawnPos.transform.position);
			temp.particleSystem.Play();
		
		}
	}
}
