/*
 * Draws one ZhenYan node in a layout: a skill icon with a lock cover, a level label, big and small
 * point sprites, and a red tip. Init builds everything and wires a click that opens the skill
 * description page. IsLockZhenYan rebuilds only the icon and state, then either animates an unlock
 * or refreshes. The animation orders the point sprites by numeric GameObject tag and lights them
 * one by one. It then removes the lock cover, plays a skill effect and calls RefreshData.
 * ShowActiveEffect flashes all points of an unlocked node.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace CysaVel.UI
{
    public class ZhenfaPoint : MonoBehaviour
    {
        public UITexture m_skillIcon;
        public UIWidget m_skillWg;
        public UISprite m_LevelSp;
        public UILabel m_LevelLb;
        public UISprite m_LockZhenYan;
        public UISprite[] m_bigPoints;//大亮点
        public UISprite[] m_smallPoints;//小亮点
        /// <summary>
        /// Id of the node shown, set by Init or IsLockZhenYan and read by the click and refresh
        /// code.
        /// </summary>
        private int m_ZhenYanId;
        private int m_SkillId;
        /// <summary>
        /// Unlock state captured by the last Init or IsLockZhenYan. ShowActiveEffect does nothing
        /// while it is false.
        /// </summary>
        private bool m_IsActive;
        private UIRedTip m_redTip;
        /// <summary>
        /// Point sprites in animation order, filled by PlayAni and read by the ShowAni coroutine.
        /// </summary>
        private List<UISprite> pointList = new List<UISprite>();
        /// <summary>
        /// Seconds between lighting one point and the next.
        /// </summary>
        private float delayTime = 0.3f;
        /// <summary>
        /// Point effects created by ShowAni, destroyed together once the skill effect has started.
        /// </summary>
        private List<GameObject> animObj = new List<GameObject>();
        #region 初始化界面
        public void Init(int Id)
        {
            m_ZhenYanId = Id;
            m_SkillId = ZhenYan.GetModel(m_ZhenYanId).skillId;
            // The lock cover is sized to the skill texture so it covers the icon.
            m_LockZhenYan.width = m_skillIcon.width;
            m_LockZhenYan.height = m_skillIcon.height;
            UITools.SetDepth(m_LockZhenYan.gameObject, 10);
            // The old icon is cleared first, so repeated calls leave a single icon.
            UITools.CleanParentChlid(m_skillWg.gameObject);
            SkillIcon icon = IconFact.CreateSkillIcon(m_SkillId, null);
            UITools.AddChildAutoDepth(icon.gameObject, m_skillWg);
            // The collider is set to 100 by 100 in both branches, so the click area does not
            // depend on icon size.
            if (m_skillWg.GetComponent<BoxCollider>() == null)
            {
                BoxCollider bc = m_skillWg.gameObject.AddComponent<BoxCollider>();
                bc.size = new Vector3(100, 100, 0);
            }
            else
            {
                BoxCollider bc = m_skillWg.GetComponent<BoxCollider>();
                bc.size = new Vector3(100, 100, 0);
            }
            if (m_skillWg.gameObject.GetComponent<UIButton>() == null)
            {
                // OnClickPoint is attached whether the button already existed or had to be added.
                EventDelegate.Add(m_skillWg.gameObject.AddComponent<UIButton>().onClick, OnClickPoint);
            }
            else
            {
                EventDelegate.Add(m_skillWg.gameObject.GetComponent<UIButton>().onClick, OnClickPoint);
            }
            // Nodes with a predecessor (preId not 0) get an 80-unit icon; nodes without one get
            // 100.
            if (ZhenYan.GetModel(m_ZhenYanId).preId != 0)
            {
                icon.SetSize(80f, 80f);
            }
            else
            {
                icon.SetSize(100f, 100f);
            }
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(m_ZhenYanId);
            m_IsActive = zhenYan.IsUnlock();
            if (m_IsActive)
            {
                m_LevelSp.gameObject.SetActive(true);
                UITools.SetDepth(m_LevelSp.gameObject,10);
                UITools.SetDepth(m_LevelLb.gameObject, 11);
                m_LockZhenYan.gameObject.SetActive(false);
                int Level = zhenYan.Level;
                // The colour tag depends on whether the level equals the max. For example, 3 of 5
                // uses one tag and 5 of 5 uses the other, shown as "3/5" or "5/5".
                if (Level == ZhenYan.GetMaxLevel(m_ZhenYanId))
                    m_LevelLb.text = "[E9CD94]" + Level.ToString() + "[-]/" + ZhenYan.GetMaxLevel(m_ZhenYanId).ToString();
                else
                    m_LevelLb.text = "[DE5454]" + Level.ToString() + "[-]/" + ZhenYan.GetMaxLevel(m_ZhenYanId).ToString();
            }
            else
            {
                m_LevelSp.gameObject.SetActive(false);
                m_LockZhenYan.gameObject.SetActive(true);
            }
            // Unlocked nodes use the lit sprite names for big and small points; locked nodes use
            // the same dim sprite for both.
            if (m_IsActive)
            {
                for (int i = 0; i < m_bigPoints.Length; i++)
                {
                    m_bigPoints[i].spriteName = "zhenfa_img_yuandi_3";
                }
                for (int i = 0; i < m_smallPoints.Length; i++)
                {
                    m_smallPoints[i].spriteName = "zhenfa_img_yuandi_4";
                }
            }
            else
            {
                for (int i = 0; i < m_bigPoints.Length; i++)
                {
                    m_bigPoints[i].spriteName = "zhenfa_img_yuandi_2";
                }
                for (int i = 0; i < m_smallPoints.Length; i++)
                {
                    m_smallPoints[i].spriteName = "zhenfa_img_yuandi_2";
                }
            }

            // The previous red tip is destroyed so repeated Init calls do not stack tips. The new
            // one is placed at offset -28, -28.
            if (m_redTip != null)
            {
                GameObject.Destroy(m_redTip.gameObject);
            }
            m_redTip = UITools.AddRedTip(GetComponent<UIWidget>(), 1, -28, -28);
            m_redTip.InitZhenyanTip(m_ZhenYanId, TipRedShowType.ZhanduiZhenfaZhenyan);
            
        }
        #endregion

        #region 点击阵眼
        public void OnClickPoint()
        {
            // A click is ignored when the manager has no node for the id. Otherwise the page opens
            // with the option "zhenyanId=<id>".
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(m_ZhenYanId);
            if (zhenYan == null)
                return;
            
            UIPage upPage = UIPageManager.Instance.OpenPage("Skill/SkillDecsPage", "zhenyanId=" + m_ZhenYanId, true);
        }
        #endregion
        #region 升星激活阵眼
        public void ShowActiveEffect()
        {
            if (!m_IsActive) return;
            UIPanel panel = null;
            // Effects are only created when the Title/TitlePage page is found and carries a
            // UIPanel.
            var page = UIPageManager.Instance.GetPage("Title/TitlePage");
            if (page)
            {
                panel = page.gameObject.GetComponent<UIPanel>();
            }
            if (panel)
            {
                for (int i = 0; i < m_bigPoints.Length; i++)
                {
                    GameObject obj = UITools.CreatEffect("dianliang_da", 2.0f);
                    UITools.AddChildSafe(obj, m_bigPoints[i].gameObject);
                }

                for (int i = 0; i < m_smallPoints.Length; i++)
                {
                    GameObject obj = UITools.CreatEffect("dianliang_xiao", 2.0f);
                    UITools.AddChildSafe(obj, m_smallPoints[i].gameObject);
                }
            }
        }
        #endregion
        #region 阵眼解锁
        /// <summary>
        /// Rebuilds the icon and the lock state only. The collider, click handler and red tip set
        /// by Init are left untouched.
        /// </summary>
        public void IsLockZhenYan(int Id,bool isFirst)
        {
            m_ZhenYanId = Id;
            m_SkillId = ZhenYan.GetModel(m_ZhenYanId).skillId;
            m_LockZhenYan.width = m_skillIcon.width;
            m_LockZhenYan.height = m_skillIcon.height;
            UITools.CleanParentChlid(m_skillWg.gameObject);
            SkillIcon icon = IconFact.CreateSkillIcon(m_SkillId, null);
            UITools.AddChildAutoDepth(icon.gameObject, m_skillWg);
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(m_ZhenYanId);
            if (ZhenYan.GetModel(m_ZhenYanId).preId != 0)
            {
                icon.SetSize(80f, 80f);
            }
            else
            {
                icon.SetSize(100f, 100f);
            }
            m_IsActive = zhenYan.IsUnlock();
            if (m_IsActive)
            {
                UITools.SetDepth(m_LevelSp.gameObject,10);
                UITools.SetDepth(m_LevelLb.gameObject, 11);
                // isFirst chooses the unlock animation; otherwise the level and sprites update
                // directly.
                if (isFirst)
                {
                    PlayAni(zhenYan);
                }
                else
                {
                    RefreshData(zhenYan);
                }
            }
            else
            {
                m_LevelSp.gameObject.SetActive(false);
                m_LockZhenYan.gameObject.SetActive(true);
                for (int i = 0; i < m_bigPoints.Length; i++)
                {
                    m_bigPoints[i].spriteName = "zhenfa_img_yuandi_2";
                }
                for (int i = 0; i < m_smallPoints.Length; i++)
                {
                    m_smallPoints[i].spriteName = "zhenfa_img_yuandi_2";
                }
            }
        }

        public void PlayAni(ZhenYan m_ZhenYan)
        {
            int Level = m_ZhenYan.Level;
            // A node already above level 0 skips the animation.
            if (Level > 0)
            {
                RefreshData(m_ZhenYan);
            }
            else
            {
                pointList.Clear();
                for (int i = 0; i < m_bigPoints.Length; i++)
                {
                    pointList.Add(m_bigPoints[i]);
                }
                for (int i = 0; i < m_smallPoints.Length; i++)
                {
                    pointList.Add(m_smallPoints[i]);
                }
                // One pass swaps adjacent pairs whose tags are out of order, for example tags 2,
                // 1, 3 become 1, 2, 3. Every point's tag must be an integer string for int.Parse.
                for (int i = 0; i < pointList.Count - 1; i++)
                {
                    UISprite tempPoint = pointList[i];
                    int curTag = int.Parse(pointList[i].tag);
                    int nextTag = int.Parse(pointList[i + 1].tag);
                    if (curTag > nextTag)
                    {
                        pointList[i] = pointList[i + 1];
                        pointList[i + 1] = tempPoint;        
                    }
                }
                // Runs as a coroutine on this component, so Unity stops it if the GameObject is
                // deactivated.
                StartCoroutine(ShowAni(m_ZhenYan));
            }
        }

        IEnumerator ShowAni(ZhenYan m_ZhenYan)
        {
            animObj.Clear();
            int pointCount = pointList.Count;
            for (int i = 0; i < pointCount; i++)
            {
                UISprite point = pointList[i];
                int tag = int.Parse(point.tag);
                // The effect size is chosen by the tag, not by which array the sprite came from:
                // even tags get the big effect and odd tags the small one.
                if ((tag) % 2 == 0)
                {
                    GameObject obj = UITools.CreatObj("Effect/UI/fazhenshengjiliangdian_dafy");
                    UITools.AddChildSafe(obj, point.gameObject);
                    obj.transform.localPosition = Vector3.zero;
                    obj.gameObject.SetActive(true);
                    animObj.Add(obj);
                }
                else
                {
                    GameObject obj = UITools.CreatObj("Effect/UI/fazhenshengjiliangdian_xiaofy");
                    UITools.AddChildSafe(obj, point.gameObject);
                    obj.transform.localPosition = Vector3.zero;
                    obj.gameObject.SetActive(true);
                    animObj.Add(obj);
                }
                // With the 0.3 second delay and six points, the loop takes 1.8 seconds. It then
                // waits 0.6 seconds more before the skill effect plays.
                yield return new WaitForSeconds(delayTime);
            }
            m_LockZhenYan.gameObject.SetActive(false);
            yield return new WaitForSeconds((0.1f) * pointCount);
            GameObject skillObj = UITools.CreatObj("Effect/UI/jinengshengji_fy");
            UITools.AddChildSafe(skillObj, m_skillWg.gameObject);
            skillObj.transform.localPosition = Vector3.zero;
            skillObj.gameObject.SetActive(true);
            // The level display is refreshed first, then the point effects are destroyed. The
            // skill effect is removed one second later.
            RefreshData(m_ZhenYan);
            foreach(GameObject aa in animObj)
            {
                Destroy(aa);
            }
            animObj.Clear();
            yield return new WaitForSeconds(1.0f);
            Destroy(skillObj);
        }

        public void RefreshData(ZhenYan m_ZhenYan)
        {
            // Marks the node as unlocked without checking the state again: shows the level sprite,
            // hides the lock, writes level/max and sets the lit point sprites.
            m_LevelSp.gameObject.SetActive(true);
            m_LockZhenYan.gameObject.SetActive(false);
            int Level = m_ZhenYan.Level;
            if (Level == ZhenYan.GetMaxLevel(m_ZhenYanId))
                m_LevelLb.text = "[E9CD94]" + Level.ToString() + "[-]/" + ZhenYan.GetMaxLevel(m_ZhenYanId).ToString();
            else
                m_LevelLb.text = "[DE5454]" + Level.ToString() + "[-]/" + ZhenYan.GetMaxLevel(m_ZhenYanId).ToString();
            for (int i = 0; i < m_bigPoints.Length; i++)
            {
                m_bigPoints[i].spriteName = "zhenfa_img_yuandi_3";
            }
            for (int i = 0; i < m_smallPoints.Length; i++)
            {
                m_smallPoints[i].spriteName = "zhenfa_img_yuandi_4";
            }
        }
        #endregion
    }

}
