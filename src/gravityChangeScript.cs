using UnityEngine;

/// <summary>
/// gravity change script.
/// </summary>
public class gravityChangeScript : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share one state; each Start sets it back to false.
	/// </summary>
	public static bool isActive;
	
	// song khi doi chieu trong luc
	public AudioClip sound;
	public AudioSource player;
	
	// Use this for initialization
	void Start () {
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sound plays only on a real state change, so repeated enters or exits while already in that
	/// state stay silent.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		
		// nếu kéo ông quon vào nút gravitycheck và nút hiện ko còn active
		if(col.gameObject.name == "gravitycheck" && !isActive){
			// kích hoạt chữ âm thanh .
			player.PlayOneShot(sound);
			
			// nút được kích hoạt 
			isActive = true;
		}
	}
	
	/// <summary>
	/// Raises the trigger exit2 d event.
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerExit2D(Collider2D col){
		
		// nếu kéo ông quon ra khỏi nút gravitycheck và nút hiện đan active
		if(col.gameObject.name == "gravitycheck" && isActive){
			// kích hoạt chữ âm thanh .
			player.PlayOneShot(sound);
			
			// nút ngừng kích hoạt .
			isActive = false;
		}
	}
}
