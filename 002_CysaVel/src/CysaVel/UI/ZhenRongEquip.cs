/*
 * Builds the equipment tab for one hero: each slot gets an icon, a lock state and a red-dot tip,
 * and picking a slot shows that item in the detail panel. BaseInit runs the full setup, which also
 * groups the toggles, picks the first selection and anchors the click animation widget. OutRefresh
 * rebuilds the icons and tips for a hero and shows the last chosen slot again. Slot objects are
 * renamed to their 1-based slot number, so OnToggle and SetToggle can parse that name back as the
 * key into the hero's equipment dictionary. The chosen slot is also stored on the main page, so
 * the choice survives a rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 装备界面
    /// </summary>
    public class ZhenRongEquip : MonoBehaviour
    {
        public List<GameObject> m_Equips;
        //装备小部件
        public List<GameObject> m_EquipWg;
        /// <summary>
        /// 装备提示
        /// </summary>
        public List<UIRedTip> m_EquipTips;
        //装备具体信息  /**装备细节显示*/
        public ZhenRongEquipScreen m_ShowPartInfo;
        /// <summary>
        /// Hero's equipment keyed by 1-based slot id, as CreatCom reads it with i + 1.
        /// </summary>
        private Dictionary<int, Equip> m_ShowHeroEquip;
        /// <summary>
        /// Slot id last picked through OnToggle; OutRefresh shows it again, so a toggle must have
        /// set it first.
        /// </summary>
        private int m_ShowId;

        private int m_heroId;

        //点击装备之后的动画
        public UIWidget m_WgAng;



        /// <summary>
        /// 初始化界面 Hero ID
        /// </summary>
        public void BaseInit(int heorId)
        {
            m_heroId = heorId;
            m_ShowHeroEquip = EquipManager.Instance.GetEquipsForHero(heorId);
            CreatCom();
            SetToggle();

            SetAn();
            InitTips();


        }

        /// <summary>
        /// Like BaseInit but leaves the toggle selection and the animation anchor untouched, so the
        /// current selection stays.
        /// </summary>
        private void RefreshInit(int heorId)
        {
            m_heroId = heorId;
            m_ShowHeroEquip = EquipManager.Instance.GetEquipsForHero(heorId);
            CreatCom();
            InitTips();
        }

        private void InitTips()
        {
            for (int i = 0; i < m_EquipTips.Count; i++)
            {
                m_EquipTips[i].HideTip();
                // Tip index i + 1 matches the 1-based slot numbering that CreatCom uses.
                m_EquipTips[i].InitEquipTip(m_heroId, i + 1,TipRedShowType.HeroEquip);
            }
        }

        private void SetAn()
        {
            ZhenRongMainPage zhenRongPage = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
            // All four anchors use relative 0.5, the centre of the main page's m_MdAn, and the
            // offsets make a 100 by 100 box: left -219 to right -119, bottom 325 to top 425,
            // centred at (-169, 375) from that centre.
            m_WgAng.enabled = false;
            m_WgAng.SetAnchor(zhenRongPage.m_MdAn.gameObject);
            m_WgAng.leftAnchor.relative = 0.5f;
            m_WgAng.rightAnchor.relative = 0.5f;
            m_WgAng.bottomAnchor.relative = 0.5f;
            m_WgAng.topAnchor.relative = 0.5f;


            m_WgAng.leftAnchor.absolute = -219;
            m_WgAng.rightAnchor.absolute = -119;

            m_WgAng.bottomAnchor.absolute = 325;
            m_WgAng.topAnchor.absolute = 425;
            m_WgAng.enabled = true;

        }

        private void SetToggle()
        {
            foreach (var item in m_Equips)
            {
                // Using this panel's instance id as the shared toggle group keeps only one slot
                // selected at a time within this panel.
                item.GetComponent<UIToggle>().group = this.gameObject.GetInstanceID();
            }

            ZhenRongMainPage zhenRongMain = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
            for (int i = 0; i < m_Equips.Count; i++)
            {
                // pointeEquip is the slot remembered on the main page. With -1 (nothing
                // remembered), the first unlocked slot in list order is selected; with a
                // remembered slot, that slot is selected only when it is unlocked.
                if (zhenRongMain.pointeEquip != -1)
                {
                    if (m_ShowHeroEquip[zhenRongMain.pointeEquip].IsUnlock())
                    {
                        // Slot ids are 1-based, so slot n sits at list index n - 1.
                        m_Equips[zhenRongMain.pointeEquip - 1].GetComponent<UIToggle>().value = true;
                        break;
                    }


                }
                else
                {
                    if (m_ShowHeroEquip[int.Parse(m_Equips[i].name)].IsUnlock())
                    {
                        m_Equips[i].GetComponent<UIToggle>().value = true;
                        break;
                    }

                }

            }

        }

        private void CreatCom()
        {
            for (int i = 0; i < m_EquipWg.Count; i++)
            {
                UITools.CleanParentChlid(m_EquipWg[i]);
                // This name is the slot id that SetToggle and OnToggle parse back; index 0 becomes
                // "1".
                m_Equips[i].name = (i + 1).ToString();

                Equip model = m_ShowHeroEquip[i + 1];

                var equipIcon = IconFact.CreateEquipIcon(model, false);
                equipIcon.ShowLevel = true;
                equipIcon.ShowInnterStar = true;
                equipIcon.SetIconScale(0.9f, 0.9f, 0.9f);
                UITools.AddChildAutoDepth(equipIcon.gameObject, m_EquipWg[i].GetComponent<UIWidget>());
                // A locked item gets its collider disabled, so its slot cannot be clicked.
                if (model.IsUnlock())
                {
                    m_Equips[i].GetComponent<BoxCollider>().enabled = true;

                }
                else
                {
                    m_Equips[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            m_ShowPartInfo.Init(m_ShowHeroEquip[m_ShowId]);
        }

        /// <summary>
        /// 按钮回调
        /// </summary>
        public void OnToggle(UIToggle to)
        {
            // Only a toggle turning on acts; the previous slot turning off is ignored.
            if (to.value)
            {
                m_ShowId = int.Parse(to.gameObject.name);
                ZhenRongMainPage zhenRongMain = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
                // Stored both in the main page field and as the "pointEquip" option, so SetToggle
                // can select it again later.
                zhenRongMain.pointeEquip = m_ShowId;
                zhenRongMain.SetOptionValue("pointEquip", m_ShowId.ToString());
                RefreshData();
            }



        }


        /// <summary>
        /// Rebuilds for the given hero, then refreshes the details for m_ShowId.
        /// </summary>
        public void OutRefresh(int heorId)
        {
            RefreshInit(heorId);
            RefreshData();

        }



    }
}
