/*
 * Tiles a background endlessly. Start clones the center sprite into left and right copies spaced
 * sprite width minus deltaX apart. When this object's trigger meets an edge copy, the far copy
 * jumps to the other side and the three references rotate so centerBG stays the middle one.
 */
using UnityEngine;

public class repeatBGScript : MonoBehaviour
{
	public GameObject centerBG;
	private GameObject leftBG, rightBG;

	private float spriteWidth;
	public float deltaX;
	private Vector3 temp;
	private float tempMove;


	private GameObject oldCenter, oldLeft, oldRight;

	// Use this for initialization
	void Start ()
	{
		spriteWidth = centerBG.gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x;

		leftBG = (GameObject)Instantiate(centerBG);
		rightBG = (GameObject)Instantiate(centerBG);

		leftBG.transform.parent = centerBG.transform.parent;
		rightBG.transform.parent = centerBG.transform.parent;
		temp = new Vector3();
		temp = Vector3.zero;
		leftBG.transform.localPosition =  temp;
		rightBG.transform.localPosition = temp;

		temp = leftBG.transform.localPosition;
		// Spacing is spriteWidth minus deltaX, so a positive deltaX overlaps neighbours. Example:
		// width 10 and deltaX 0.5 put the copies at -9.5 and 9.5.
		temp.x -= spriteWidth - deltaX;
		leftBG.transform.localPosition = temp;
		temp = rightBG.transform.localPosition;
		temp.x += spriteWidth - deltaX;
		rightBG.transform.localPosition = temp;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject == leftBG) {
			temp = rightBG.transform.position;
			// Moving three spacings takes the right copy from +1 to -2 spacings from the old
			// center, just past the left copy.
			tempMove = -3 * (spriteWidth - deltaX);
			temp.x += tempMove;
			rightBG.transform.position = temp;
			oldCenter = centerBG;
			oldLeft = leftBG;
			oldRight = rightBG;
			centerBG = oldLeft;
			rightBG = oldCenter;
			leftBG = oldRight;
		}
		else if (other.gameObject == rightBG) {
			temp = leftBG.transform.position;
			tempMove = 3 * (spriteWidth - deltaX);
			temp.x += tempMove;
			leftBG.transform.position = temp;
			oldCenter = centerBG;
			oldLeft = leftBG;
			oldRight = rightBG;
			centerBG = oldRight;
			rightBG = oldLeft;
			leftBG = oldCenter;
		}
	}

	void rollBackChild(GameObject obj, float delta) {
		temp = obj.transform.position;
		temp.x -= delta;
		obj.transform.position = temp;
	}
}
