/*
 * Plays a shot sound and spawns a bullet from the pooled prefab every three seconds, starting
 * three seconds after Start; reset only returns the spawner to its start position.
 */
using UnityEngine;

public class SpawnBullet : MonoBehaviour,ITest {

	public AudioClip shootClip;
	public AudioSource player;

	public bullet bulletPrefab;
	private Vector3 startpoint;

	// Use this for initialization
	void  Start () {
		bulletPrefab.CreatePool();
		Invoke ("Shoot",3);
		startpoint=transform.position;
	}
	
	void  Shoot () {
		player.PlayOneShot (shootClip);
		bulletPrefab.Spawn(transform.position, transform.rotation);
		Invoke ("Shoot",3);
	}
	
	public void reset(){
		transform.position=startpoint;
	}

	public void stopShoot(){
	}
}
