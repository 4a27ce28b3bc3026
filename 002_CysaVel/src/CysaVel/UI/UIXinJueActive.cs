using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Activation panel of a technique whose star level is below zero (XinJue/UIXinJueActive):
    /// its activate button runs the callbacks the page added.
    /// </summary>
    public class UIXinJueActive : MonoBehaviour
    {
        private int m_xinJueId;
        private Void_Void m_activeCallBack;

        public void Init(int xinJueId)
        {
            m_xinJueId = xinJueId;
        }

        public void AddActiveCallBack(Void_Void activeCallBack)
        {
            m_activeCallBack += activeCallBack;
        }

        public void OnClickActive()
        {
            if (m_activeCallBack != null)
            {
                m_activeCallBack();
            }
        }
    }
}
