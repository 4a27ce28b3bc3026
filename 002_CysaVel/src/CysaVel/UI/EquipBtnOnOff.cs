/*
 * A two-object toggle: SwithBtnState records the state, shows the "on" object and hides the "off"
 * one, or the reverse.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipBtnOnOff : MonoBehaviour
    {
        /// <summary>
        /// Stays false until SwithBtnState is first called.
        /// </summary>
        public bool isOn
        {
            get
            {
                return this.m_isOn;
            }
        }

        public UnityEngine.GameObject m_btnOnObj;

        public UnityEngine.GameObject m_btnOffObj;

        private bool m_isOn;

        public void SwithBtnState(bool isOn)
        {
            this.m_isOn = isOn;
            this.m_btnOnObj.SetActive(isOn);
            this.m_btnOffObj.SetActive(!isOn);
        }
    }
}
