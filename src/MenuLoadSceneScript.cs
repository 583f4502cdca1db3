/*
 * Reads this button's unlock flag by index from GameManager data once at Start and shows the lock
 * image if locked; a click on an unlocked button passes the scene name to GameManager and loads
 * it.
 */
using UnityEngine;

public class MenuLoadSceneScript : MonoBehaviour {
	public string sceneName ;
	public bool isUnlock;
	public int index;
    public GameObject lockImg;
    // Use this for initialization
    void Start () {
		isUnlock = GameManager.instance.data.isUnlock[index];
		if(!isUnlock) {
			lockImg.SetActive(true);
		}
    }
	
	void OnMouseDown () {
		if(isUnlock == false)
			return ;
        Debug.Log("menu load scene: "+ sceneName);
        GameManager.instance.setSceneByName(sceneName);
		Application.LoadLevel(sceneName);
	}
}
