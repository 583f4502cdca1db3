using UnityEngine;

/// <summary>
/// The hero's state in the monster stage: whether the monster can see him.
/// </summary>
public class MainCharControl45 : MonoBehaviour {
	public bool isVisible = true;
}
