/*
 * Shows one formation (zhenfa) icon with its sprite, its lock overlay and its red dot. When its
 * toggle is turned on, it passes that to the owning ZhenfaInfo.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
     public class ZhenfaIcon : MonoBehaviour
     {
        public UISprite m_ZhenFaicon;           //  ZhenFaIcon
        public GameObject m_IsLock;
        public UIToggle m_Toggle;               //  当前icon锁
        public ZhenFa m_ZhenFa;
        private ZhenfaInfo m_ZhenfaInfo;
        public UIRedTip m_zhanfaTip;//红点提示

        /// <summary>
        /// A null info keeps the owner already set, so calling Init again only refreshes the
        /// display.
        /// </summary>
        public void Init(ZhenFa zf, ZhenfaInfo info = null)
        {
            if(info != null)
            {
                m_ZhenfaInfo = info;
            }
            m_ZhenFa = zf;
            m_ZhenFaicon.spriteName = zf.Model.icon;
            if (zf.IsUnlock())
            {
                m_IsLock.gameObject.SetActive(false);
            }
            else
            {
                m_IsLock.gameObject.SetActive(true);
            }
            // The red dot is tied to this formation's id.
            m_zhanfaTip.InitZhenfaTip(zf.Id, TipRedShowType.ZhanduiZhenfa);
        }
        /// <summary>
        /// 选中上阵
        /// </summary>
        public void OnToggleChange(UIToggle to)
        {
            // Only a toggle that is turned on is passed on, and only when an owner was set.
            if (to.value && m_ZhenfaInfo != null)
            {
                m_ZhenfaInfo.OnZhenfaToggleChange(to);
            }
        }

    }
}
