/*
 * Copies four strings unformatted into four labels, in order: s1 to label 1 through s4 to label 4.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TongXuanAttributeLab : MonoBehaviour
    {
        public UILabel m_tongXuanAtrLab1;
        public UILabel m_tongXuanAtrLab2;
        public UILabel m_tongXuanAtrLab3;
        public UILabel m_tongXuanAtrLab4;
        public void Init(string s1,string s2,string s3,string s4)
        {
            m_tongXuanAtrLab1.text = s1;
            m_tongXuanAtrLab2.text = s2;
            m_tongXuanAtrLab3.text = s3;
            m_tongXuanAtrLab4.text = s4;
        }
    }
}
