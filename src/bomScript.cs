/*
 * A bomb that, on an explosion message, shows a particle effect for two seconds and passes the
 * blast on to diamond, gate and character according to the near flags. It then hides itself. reset
 * re-enables it at its start with the flags cleared.
 */
using UnityEngine;

public class bomScript : MonoBehaviour,ITest {
	public GameObject partical;
	public GameObject diamond;
	public GameObject character;
	public GameObject gate;
	/// <summary>
	/// Nothing in this class sets these flags true; they are public fields, and Start clears only
	/// isNearDiamond.
	/// </summary>
	public bool isNearDiamond;
	public bool isNearGate;
	public bool isNearChar;
	private Vector3 startpoint;
	/*
	 * audio
	 * */
	public AudioClip explosSound;
	public AudioSource soundSrc;
	// Use this for initialization
	void Start () {
		isNearDiamond=false;
		startpoint=transform.position;
	}

	// Update is called once per frame
	void Update () {
	
	}
	void explosion()
	{
		GameObject boom=(GameObject) Instantiate(partical, gameObject.transform.position, Quaternion.identity);
		Destroy(boom,2);
		
		if(isNearDiamond==true)
		{
			// The clip plays once per flagged target, so several near targets each play it.
			soundSrc.PlayOneShot(explosSound);
			diamond.SendMessage("explosion");
		}
		if(isNearGate==true)
		{
			soundSrc.PlayOneShot(explosSound);
			gate.SendMessage("explosion");
		}
		if(isNearChar==true)
		{
			soundSrc.PlayOneShot(explosSound);
			character.SendMessage("dieTree");
		}
		// The bomb is hidden rather than destroyed, so reset can bring it back.
		gameObject.SetActive (false);
	}
	public void reset()
	{
		isNearDiamond=false;
		isNearGate=false;
		isNearChar=false;
		gameObject.SetActive (true);
		transform.position=startpoint;
	}
}
