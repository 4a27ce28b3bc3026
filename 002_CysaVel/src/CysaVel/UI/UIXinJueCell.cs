/*
 * Draws one entry of the hero's list as a tab cell, reading the XinJueManager record for the
 * stored id: icon, name, stars, red-dot tip, lock marks and glow effects. Init caches the id and
 * tab index so that Refresh can redraw the same cell after a level change. The page finds a cell
 * by XinJueId, calls Refresh, and then may call the public ShowActiveEffect overload.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIXinJueCell : MonoBehaviour
    {
        public UITabCell m_tabCell;
        public UIWidget m_xinJueIcon;
        public StarList m_starList;
        public UILabel m_xinJueName;
        public GameObject m_lockObj;
        public UIWidget m_effect;
        public GameObject m_lockSp;
        public UIRedTip m_xinJueTip;
        public UIWidget m_activeEffect;
        int m_xinJueId;
        public int XinJueId { get { return m_xinJueId; } }

        int m_curIndex;
        /// <summary>
        /// The index becomes the tab index, which the page later uses to find the same entry in its
        /// own list. A StarLv below zero marks an entry that is not yet activated: the lock object
        /// shows, and the activation glow plays only if IsUnlock also holds.
        /// </summary>
        public void Init(int xinJueId,int index)
        {
            m_xinJueId = xinJueId;
            m_tabCell.index = index;
            int heroId = XinJue.GetHeroIdByXinJueId(m_xinJueId);
            //红点
            m_xinJueTip.InitXinJue(heroId, m_xinJueId, TipRedShowType.XinJue);
            XinJue xinJue = XinJueManager.Instance.GetXinJue(m_xinJueId);
            if (m_starList != null)
            {
                m_starList.Init(StarList.StarType.XinJue, xinJue.StarLv, StarList.ShowType.HORIZONTAL,24f,1f,5);
            }
            UITools.CleanParentChlid(m_xinJueIcon.gameObject);
            XinJueIcon icon = IconFact.CreateXinJueIcon(m_xinJueId, null);
            if (icon != null)
            {
                UITools.AddChildAutoDepth(icon.gameObject, m_xinJueIcon);
            }
            m_xinJueName.text = XinJue.GetModel(m_xinJueId).name;
            m_lockObj.SetActive(xinJue.StarLv < 0);
            m_starList.gameObject.SetActive(xinJue.IsInPractice);
            ShowActiveEffect(xinJue.StarLv<0 && xinJue.IsUnlock());
            IsUnLockXinJue();
        }

        public void Refresh()
        {
            Init(m_xinJueId,m_tabCell.index);
        }

        void ShowActiveEffect(bool isShow)
        {
            // Both overloads clear m_effect first, so at most one effect sits under it at a time.
            // A failed effect load leaves it empty.
            UITools.CleanParentChlid(m_effect.gameObject);
            if (isShow)
            {
                GameObject effect = UITools.CreatEffect("ui_xinjue_active_effect", 0);
                if (effect == null)
                {
                    return;
                }
                UITools.AddChildSafeAutoDepth(effect, m_effect);
                effect.transform.localScale = new Vector3(1, 0.93f, 1);
            }
        }

        /// <summary>
        /// The lock sprite follows IsOpen, which is separate from the StarLv-based lock object set
        /// in Init.
        /// </summary>
        void IsUnLockXinJue()
        {
            bool isUnlock = XinJueManager.Instance.GetXinJue(m_xinJueId).IsOpen();
            m_lockSp.gameObject.SetActive(!isUnlock);

        }

        public void ShowActiveEffect()
        {
            UITools.CleanParentChlid(m_effect.gameObject);
            GameObject effect = UITools.CreatEffect("ui_yingxiongbang_tisheng",0);
            if (effect == null)
            {
                return;
            }
            UITools.AddChildSafeAutoDepth(effect, m_effect);
        }
    }
}
