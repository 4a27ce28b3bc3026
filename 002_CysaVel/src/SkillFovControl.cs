/*
 * Drives cam's field of view from fovCurve, sampled by seconds elapsed since Awake, and stops
 * adjusting once durTime is reached or when the curve is empty.
 */
using UnityEngine;

public class SkillFovControl : MonoBehaviour 
{
	public float durTime;
	public AnimationCurve fovCurve = new AnimationCurve();
	public Camera cam;

	private float curTime;
	
	
	void Awake () 
	{
		curTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		curTime += Time.deltaTime;
		ControlFov();
	}
	
	void ControlFov()
	{
		if(fovCurve.length == 0)
			return;
		if(curTime >= durTime)    //结束控制
			return;
		
		float curFov = fovCurve.Evaluate(curTime);
		
		cam.fieldOfView = FOV_3DMaxToUnity(curFov);
	}
	
	float FOV_3DMaxToUnity(float fov)
	{
		// A curve value of 90 gives 2·atan(0.5625·tan 45°), about 58.7 degrees.
		return Mathf.Atan(0.5625f * Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad)) * Mathf.Rad2Deg * 2;
	}
}
