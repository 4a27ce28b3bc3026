/*
 * Shows a buff stack count label; counts of 1 or less leave the label text unchanged, and the
 * whole object is shown or hidden on request.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class BufferLayer : MonoBehaviour
    {
        public UILabel m_bufferLaryerLab;

        public void SetBufferLaryer(int laryerNum)
        {
            if (laryerNum > 1)
            {
                m_bufferLaryerLab.text = laryerNum.ToString();
            }
        }

        public void BufferShowOrHide(bool isShow)
        {
            gameObject.SetActive(isShow);
        }

        public void Destroy()
        {
        }
    }
}
