/*
 * Holds the track camera rig: a main camera, a sky camera, a battle overlay camera and a shaker.
 * While the overlay is active and enabled, it copies the main camera's local transform every
 * frame.
 */
using UnityEngine;
using EZCameraShake;

public class TrackCamera : MonoBehaviour {

	public Camera camera;
	public Camera	skyCamera;
    public Camera battleCamera;
	public CameraShaker cameraShaker ;

	public	float	GetRotationY()
	{
		return camera.transform.localEulerAngles.y ;
	}

	public void MotionBlur(bool enable, float amount)
	{

	}

    void Update()
    {
        if (battleCamera.isActiveAndEnabled)
        {
            battleCamera.transform.localPosition = camera.transform.localPosition;
            battleCamera.transform.localEulerAngles = camera.transform.localEulerAngles;
            battleCamera.transform.localScale = camera.transform.localScale;
        }
        
    }

    /// <summary>
    /// Activation also enables the Camera component; deactivation only hides the GameObject.
    /// </summary>
    public void SetTrackBattleCameraActive(bool active)
    {
        this.battleCamera.gameObject.SetActive(active);
        if (active)
        {
            this.battleCamera.enabled = active;
        }
      
    }

}
