/*
 * Keeps player progress in GameData and persists it as XML under the PlayerPrefs key "data".
 * GameManager behaves as one persistent instance: Awake keeps the first copy across loads,
 * destroys later ones, loads or creates the data, optionally resets it for testing, and jumps to
 * the saved scene unless it is "scene1". setSceneByName records the current stage and unlocks it,
 * and the data is saved when the application quits.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using System;

/// <summary>
/// XmlSerializer writes these public fields and needs the parameterless constructor to rebuild the
/// object.
/// </summary>
[Serializable]
public class GameData {
    public string currentScene;
    public int checkPoint;
    public FollowScript.FollowAxis camAxis;
    public MyVector3 camDist, camPos, charPos;
    public float camMinX;
    public float parallaxDist;
    public bool[] isUnlock;
    public bool isFollow;
    
    /// <summary>
    /// Default progress starts at scene1 with checkpoint -1 and four unlock flags, of which only
    /// the first is set.
    /// </summary>
    public GameData(){
        currentScene = "scene1";
        checkPoint = -1;
        camAxis = FollowScript.FollowAxis.X;
        camDist = new MyVector3();
        camPos = new MyVector3();
        charPos = new MyVector3();
        camDist.V3 = Vector3.zero;
        camMinX = 0;
        isFollow = true;
        parallaxDist = 0;
        isUnlock = new bool[4];
        for (int i=0; i < isUnlock.Length; i++){
        	isUnlock[i] = false;
        }
        isUnlock[0] = true;
    }

    /// <summary>
    /// Same defaults, but with ten flags all set to testUnlock and the first always true; load and
    /// testReset build data this way.
    /// </summary>
    public GameData(bool testUnlock){
        currentScene = "scene1";
        checkPoint = -1;
        camAxis = FollowScript.FollowAxis.X;
        camDist = new MyVector3();
        camPos = new MyVector3();
        charPos = new MyVector3();
        camDist.V3 = Vector3.zero;
        camMinX = 0;
        isFollow = true;
        parallaxDist = 0;
        isUnlock = new bool[10];
        for (int i=0; i < isUnlock.Length; i++){
        	isUnlock[i] = testUnlock;
        }
        isUnlock[0] = true;
    }
}


public class GameManager : MonoBehaviour {

	//change this if want to reset data
	public bool isTestReset = false, testUnlock = false;
	public GameData data;
	private static GameManager _instance;

	/// <summary>
	/// Overwrites stored progress with fresh data built from testUnlock and saves it at once.
	/// </summary>
	private void testReset() {
		data = new GameData(testUnlock);
		save ();
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Resets the checkpoint and unlocks the flag for the named stage, so "scene3" sets
	/// isUnlock[2]. Unknown names only change currentScene, and nothing is saved here.
	/// </summary>
	public void setSceneByName(string scene) {
        data.currentScene = scene;
        data.checkPoint = -1;

        switch(scene)
        {
            case "scene2" : data.isUnlock[1] = true;
                break;
            case "scene3" : data.isUnlock[2] = true;
                break;
            case "scene4":
                data.isUnlock[3] = true;
                break;
            case "stage4-s1":
                data.isUnlock[4] = true;
                break;
            case "stage4-s2-2":
                data.isUnlock[5] = true;
                break;
            case "stage4c3":
                data.isUnlock[6] = true;
                break;
            case "stage4-4":
                data.isUnlock[7] = true;
                break;
            case "stage4-5":
                data.isUnlock[8] = true;
                break;
            default: break;
        }
	}

	void OnApplicationQuit() {
			save ();
	}

	public void save() {
		XmlSerializer serializer = new XmlSerializer (data.GetType());
		StringWriter output = new StringWriter();
		serializer.Serialize(output,data);
		Debug.Log ("Save state to player prefs");
		PlayerPrefs.SetString("data", output.ToString());
	}

	public void load() {
		if(PlayerPrefs.HasKey("data")) {
			XmlSerializer serializer = new XmlSerializer (data.GetType ());
			StringReader reader = new StringReader(PlayerPrefs.GetString("data"));
			data = (GameData)serializer.Deserialize(reader);
		} else {
			// First run: no saved key exists, so fresh data is created and stored immediately.
			data = new GameData(testUnlock);
			save ();
		}
	}

	public static GameManager instance {
		get {

			// When nothing has registered yet, finds a GameManager in the scene and keeps it
			// across loads.
			if(_instance == null) {
				_instance = GameObject.FindObjectOfType<GameManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		}
	}

	void Awake() {
		Debug.Log("fps 60");
		Application.targetFrameRate = 60;

		// The first instance wins, and later copies destroy themselves before load can replace the
		// shared data.
		if(_instance == null){
			//if not, set instance to this
			_instance = this;
			DontDestroyOnLoad (this);
		}
			//If instance already exists and it's not this:
		else if(this != _instance){
			Destroy(gameObject);
			return;
		}

		load ();

		//call test reset in here
		if (isTestReset){
			testReset();
		}

        // Resumes progress by loading a saved scene other than the starting one right away.
        if (!data.currentScene.Equals("scene1"))
        {
            Application.LoadLevel(data.currentScene);
        }
	}
}
