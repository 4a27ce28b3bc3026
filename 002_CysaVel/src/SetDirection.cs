using UnityEngine;

//方向設定

public class SetDirection : MonoBehaviour
{
    /// <summary>
    /// Euler angles, in degrees.
    /// </summary>
    public Vector3 m_Direction;
    // Use this for initialization
    void Start()
    {
        transform.rotation = Quaternion.Euler(m_Direction);
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, overriding any other rotation change.
        transform.rotation = Quaternion.Euler(m_Direction);
    }
}
