/*
 * On a physics collision with objects named "grs" or "FallGround", sends "explosion" to that
 * object, sends "playBreak" to the sound object and plays a pooled particle burst at this object's
 * position. A collision with the assigned character sends it "dieTree".
 */
using UnityEngine;

public class ExplodeGround : MonoBehaviour {
	public GameObject particle;
	public GameObject playSound;
	public GameObject character;
	// Use this for initialization
	void Start () {
		ObjectPoolExtensions.CreatePool(particle, 12);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D other)
    {
		// The two checks are separate, so the ground check still runs when the collider is the
		// character.
		if(other.gameObject.name=="grs"|| other.gameObject.name=="FallGround")
		{
			playSound.SendMessage("playBreak");
            other.gameObject.SendMessage("explosion");
			GameObject go=ObjectPoolExtensions.Spawn(particle, gameObject.transform.position);
			go.particleSystem.Play();
		}
		if(other.gameObject==character)
		{
			character.SendMessage("dieTree");
            return;
		}
    }
}
