/*
 * Picks two of the first four boxes to hold keys: the white key at a random index, the black key
 * two slots on, wrapping.
 */
using UnityEngine;

public class S4C3RandomBox : MonoBehaviour, ITest {
	
	public S4C3Box[] boxs;
	public S4C3Key keyW;
	public S4C3Key keyB;
	
	
	
	// Use this for initialization
	void Start () {
		reset();
	}

	public void reset(){
		for(int i = 0; i < 4; i++){
			boxs[i].type = S4C3Box.BoxType.None;
		}
		
		int wRand = Random.Range(0,4);
		int bRand;
		int curRand = wRand;
		// E.g. wRand 3 gives 5, wrapped to 1, so the two never share a box.
		bRand = wRand + 2;
		if(bRand >= 4)	bRand -= 4;
		boxs[curRand].key = keyW;
		boxs[curRand].type = S4C3Box.BoxType.Key;
		boxs[bRand].key =keyB;
		boxs[bRand].type = S4C3Box.BoxType.Key;
	}
}
