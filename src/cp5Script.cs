using UnityEngine;

public class cp5Script : MonoBehaviour, ITest {
	public GameObject[] resetObjs;
	// Use this for initialization
	public int index=0;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Resets every listed object that carries an ITest component; objects without one are passed
	/// over.
	/// </summary>
	public	void	reset()
	{
		if (resetObjs.Length > 0)
		{
			// kiểm tra từng object que ITest script
			for (int i = 0; i < resetObjs.Length; ++i)
			{
				// GetComponent by interface type returns null when no component implements it,
				// which the check below handles.
				ITest itestScript = (ITest) resetObjs[i].GetComponent(typeof(ITest));
		
				// nếu có script thi gọi reset()
				if (itestScript != null)
		 		{
					itestScript.reset();
				}
			}
		}
	}
}
