using UnityEngine;

/// <summary>
/// The fade that loadNewStage holds for its stage change.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {
}
