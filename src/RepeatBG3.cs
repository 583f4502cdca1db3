using UnityEngine;

/// <summary>
/// Keeps each centre background endlessly tiled by cloning it into a left and a right neighbour,
/// each one width minus deltaX away. When this object's trigger touches a neighbour, the tile on
/// the far side jumps three spacings past it, and the three references rotate so that centreBG
/// stays in the middle. Triggers are ignored until initRP has run and set isActive. centerBG,
/// deltaX and the private arrays are indexed in parallel.
/// </summary>
public class RepeatBG3 : MonoBehaviour {
	public bool isActive = false;
	public GameObject[] centerBG;
	private GameObject[] leftBG, rightBG;
	private float[] bgWidth;
	public float[] deltaX ;

	#region assistence vars
	private Vector3 temp;
	private GameObject tempObj;
	private GameObject oldCenter,oldLeft, oldRight;
	#endregion

	// Use this for initialization
	void Start () {
		initRP();
	}

	public void initRP(){
		leftBG = new GameObject[centerBG.Length];
		rightBG = new GameObject[centerBG.Length];
		bgWidth = new float[centerBG.Length];

		for (int i=0; i<centerBG.Length; i++){
			// Width is the sprite's bounds times localScale.x: bounds 10 at scale 2 give 20.
			bgWidth[i] = centerBG [i].gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x*centerBG [i].gameObject.transform.localScale.x;
			leftBG[i] = (GameObject) Instantiate (centerBG[i]);
			rightBG[i] = (GameObject) Instantiate (centerBG[i]);
		
			leftBG[i].transform.parent = centerBG[i].transform.parent;
			leftBG[i].transform.localScale = centerBG[i].transform.localScale;
			rightBG[i].transform.parent = centerBG[i].transform.parent;
			rightBG[i].transform.localScale = centerBG[i].transform.localScale;
			temp = new Vector3 (); 
			// Each clone starts at the centre's local position and is then offset.
			leftBG[i].transform.localPosition = centerBG[i].transform.localPosition;
			rightBG[i].transform.localPosition = centerBG[i].transform.localPosition;
			temp = leftBG[i].transform.localPosition;
			// With width 20 and deltaX 0.5, the left clone sits at -19.5 and the right at +19.5
			// relative to the centre.
			temp.x -= bgWidth[i] - deltaX[i]; leftBG[i].transform.localPosition = temp;
			temp = rightBG[i].transform.localPosition;
			temp.x +=  bgWidth[i]- deltaX[i]; rightBG[i].transform.localPosition = temp;
		}
		isActive = true;
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (!isActive)
			return;
		for (int i=0; i < centerBG.Length; i++){
			if (other.gameObject == leftBG[i]){
				// The right tile goes from +19.5 to 19.5 - 58.5 = -39, one spacing beyond the left
				// tile.
				moveToLeft(ref rightBG[i], i);
				oldCenter = centerBG[i];
				oldLeft = leftBG[i];
				oldRight = rightBG[i];
				// The old left becomes the centre, the old centre becomes the right, and the moved
				// tile becomes the left.
				centerBG[i] = oldLeft;
				rightBG[i] = oldCenter;
				leftBG[i] = oldRight;
			} else
			if (other.gameObject == rightBG[i]){
				// Mirror case: the left tile jumps three spacings right.
				moveToRight(ref leftBG[i], i);
				oldCenter = centerBG[i];
				oldLeft = leftBG[i];
				oldRight = rightBG[i];
				centerBG[i] = oldRight;
				rightBG[i] = oldLeft;
				leftBG[i] = oldCenter;
			} 
		}
	}

	private void moveToLeft(ref GameObject bg, int i){
		temp = bg.transform.localPosition; temp.x -= bgWidth [i]*3 - deltaX[i]*3; bg.transform.localPosition = temp;
	}

	private void moveToRight(ref GameObject bg, int i){
		temp = bg.transform.localPosition; temp.x += bgWidth [i]*3 - deltaX[i]*3 ; bg.transform.localPosition = temp;
	}

	private void moveToLeftOne(ref GameObject bg, int i){
		temp = bg.transform.localPosition; temp.x -= bgWidth [i]- deltaX[i]; bg.transform.localPosition = temp;
	}

	private void moveToRightOne(ref GameObject bg, int i){
		temp = bg.transform.localPosition; temp.x += bgWidth [i]- deltaX[i]; bg.transform.localPosition = temp;
	}


	/// <summary>
	/// Puts all three tiles at this object's world x, keeping the centre's y and z, then offsets
	/// the neighbours by one spacing in local space.
	/// </summary>
	public void resetToCamPos(){
		for (int i=0; i < centerBG.Length; i++){
			temp = centerBG[i].transform.position; 
			temp.x = transform.position.x;
			centerBG[i].transform.position = temp;
			rightBG[i].transform.position = temp;
			leftBG[i].transform.position  = temp;
			
			moveToLeftOne(ref leftBG[i], i);
			moveToRightOne(ref rightBG[i], i);
		}
		isActive = true;
	}
}
