using UnityEngine;

/// <summary>
/// The scene's checkpoints, so a saved checkpoint index can be found again on load.
/// </summary>
public class CPManagerScript : MonoBehaviour {
	public cp5Script[] cps;

	public cp5Script getCpAtInt(int i) {
		foreach (cp5Script cp in cps) {
			if (cp.index == i)
				return cp;
		}
		return null;
	}
}
