/*
 * Drives a temporary camera that takes over rendering from the current battle camera and eases
 * back to it. Init copies the current camera's pose while staying disabled. OnStart enables this
 * camera and disables the current one, and Update then moves rotation and position toward wherever
 * the current camera is. When both are close enough, it stops, re-enables the current camera and
 * destroys its own GameObject.
 */
using Battle;
using UnityEngine;
using CysaVel;

/**  
 * 镜头过渡行为：从自身的位置和角度平滑过渡到当前摄像机
 */
public class TransitionCamera : MonoBehaviour
{
    public Camera m_camera;
    private bool m_isToPos;
    private bool m_isToAngles;
    private bool m_isStart;
    private bool m_isSkillBeforStart;
	//=============================
	private float m_syncAxisRotationSpeed = 3f;
	private float m_syncAxisZSpeed = 4f;
	/// <summary>
	/// Distance below which a rotation or position gap counts as reached.
	/// </summary>
	private float	m_threshold = 0.01f;				//误差，小于0.01f不用过渡;

    public bool IsStart
    {
        get { return m_isStart; }
        set { m_isStart = value; }
    }

    public bool IsSkillBeforStart
    {
        get { return m_isSkillBeforStart; }
        set { m_isSkillBeforStart = value; }
    }
   
    public void Init()
    {
        m_camera.enabled = false;
        m_camera.transform.position = SceneCameraMgr.Instance.GetCurCamera().transform.position;
        m_camera.transform.eulerAngles = SceneCameraMgr.Instance.GetCurCamera().transform.eulerAngles;
        m_camera.transform.localScale = SceneCameraMgr.Instance.GetCurCamera().transform.localScale;
    }

    //场景开启过渡镜头
    public void OnStart()
    {
        m_isStart = true;
        m_camera.enabled = true;
        SceneCameraMgr.Instance.GetCurCamera().enabled = false;
    }
    
    void Update()
    {
        if (m_isStart)
        {
            UpdateMoveToTarget();
        }
    }

   

    private void UpdateMoveToTarget()
    {
			// Each frame closes a fraction deltaTime times speed of the remaining gap. At 60 fps
			// with speed 3, about 5% of the angle gap is closed per frame, so motion slows as it
			// nears the target.
			m_isToAngles = IsMoveToTarget(ViewTools.GetNearAngle(SceneCameraMgr.Instance.GetCurCamera().transform.eulerAngles - m_camera.transform.eulerAngles), Vector3.zero);
			if (!m_isToAngles)
			{
				Vector3 fValue = ViewTools.GetNearAngle(SceneCameraMgr.Instance.GetCurCamera().transform.eulerAngles - m_camera.transform.eulerAngles);
				fValue *= Time.deltaTime * m_syncAxisRotationSpeed;

				m_camera.transform.eulerAngles += fValue;
			}

			m_isToPos = IsMoveToTarget(SceneCameraMgr.Instance.GetCurCamera().transform.position, m_camera.transform.position);
			if (!m_isToPos)
			{
				Vector3 fValue = SceneCameraMgr.Instance.GetCurCamera().transform.position - m_camera.transform.position;
				fValue *= Time.deltaTime * m_syncAxisZSpeed;

				m_camera.transform.position += fValue;
			}

			// Finishes only when both the rotation gap and the position gap are below the
			// threshold.
			if (m_isToAngles && m_isToPos)
			{
				m_isStart = false;
				m_camera.enabled = false;
				Destroy();
			}
    }

	private bool IsMoveToTarget(Vector3 curVet, Vector3 targetVet)
	{
		if (Vector3.Distance(curVet, targetVet) < m_threshold)
		{
			return true;
		}
		else
		{
            return false;
		}
	}

    public void Destroy()
    {
        SceneCameraMgr.Instance.GetCurCamera().enabled = true;
        Destroy(this.gameObject);        
    }

}
