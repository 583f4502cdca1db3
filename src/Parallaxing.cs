/*
 * Shifts each background along x every LateUpdate by the camera's x change since the last frame,
 * scaled by that background's negated z, and eases toward the target. Camera moves smaller than
 * deltaX are ignored. The rollBack overloads shift all backgrounds, or set one background's x
 * directly.
 */
using UnityEngine;

public class Parallaxing : MonoBehaviour {
	public Transform[] backgrounds;
	public float smoothing = 0.369f;
	public float deltaX = 0.01f;
	private float[] parallaxScales;//proporatin of camera's movement tp move the background
	private Transform cam;
	private Vector3 previousCamPos;
	public float[] startPos;
	public float[] cpPos;
	private float direct;

	void Awake(){
		//holding reference to the main camera
		cam = Camera.main.transform;
	}

	// Use this for initialization
	void Start () {
		previousCamPos = cam.position;
		parallaxScales = new float [backgrounds.Length];
		startPos = new float[backgrounds.Length];
		cpPos = new float[backgrounds.Length];

		//assigning corresponding parallaxScales
		for (int i=0; i < backgrounds.Length; i++){
			// Scale is -z: z = -2 gives 2, and a positive z gives a negative scale, which moves
			// the background the other way.
			parallaxScales[i] = backgrounds[i].position.z * -1;//farther objs move slower	
			startPos[i] = backgrounds[i].position.x;
		}
	}
	
	void LateUpdate () {
		direct = previousCamPos.x - cam.position.x;
		// Jitter below deltaX counts as no movement.
		direct = Mathf.Abs(direct) < deltaX ? 0 : direct;
		for (int i=0; i < backgrounds.Length; i++){
			float parallax = direct * parallaxScales[i];
			float bgTargetPosX = backgrounds[i].position.x + parallax;
			Vector3 bgTargetPos = new Vector3(bgTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);
			// Only the fraction smoothing*deltaTime of the offset is applied, for example
			// 0.369*0.016 ≈ 0.006 per frame.
			backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, bgTargetPos, smoothing * Time.deltaTime);
		}
		// Stored after the loop, so the next frame measures only its own camera movement.
		previousCamPos = cam.position;
	}

	private Vector3 temp;
	/// <summary>
	/// Moves every background left by distX in world space.
	/// </summary>
	public void rollBack(float distX){
		for (int i=0; i < backgrounds.Length; i++){
			temp = backgrounds[i].position;
			temp.x -= distX; backgrounds[i].position = temp;	
		}
	}

	/// <summary>
	/// Sets background i's world x to an absolute value.
	/// </summary>
	public void rollBack(float x, int i){
		temp = backgrounds[i].position;
		temp.x = x;
		backgrounds[i].position = temp;
	}
}
