using UnityEngine;

public class VisibleScript : MonoBehaviour {

	public bool isVis;
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = (SpriteRenderer)gameObject.GetComponent ("SpriteRenderer");
	}
	
	// Update is called once per frame
	void Update () {
		isVis = render.isVisible;
	}
	/// <summary>
	/// Disabling stops Update, so isVis is cleared here and stays false while off-screen.
	/// </summary>
	void OnBecameInvisible(){
		isVis = false;
		enabled = false;
	}
	void OnBecameVisible(){
		enabled = true;
	}
}
