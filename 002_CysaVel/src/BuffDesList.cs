/*
 * Unity component that holds a UILabel for a buff description and exposes an Init that takes a
 * buff id.
 */
using UnityEngine;
using CysaVel;

public class BuffDesList : MonoBehaviour {

    public UILabel m_buffDes;

    public void Init(int buffId)
    {
        
    }
}
