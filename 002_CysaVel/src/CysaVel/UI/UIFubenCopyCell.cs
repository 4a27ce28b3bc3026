/*
 * Fills one copy entry in a dungeon list and opens that copy's battle page when it is selected.
 * Init stores the FubenCopy and sets its name, order number and boss icon. It adds a "new" effect
 * when the copy has no stars. Team copies show their player level limit, and other copies show
 * their stars.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFubenCopyCell : MonoBehaviour
    {
        public UILabel m_labelNameLb;
        public UIWidget m_StarWg;
        public UIIconTexture m_BossTx;
        public UILabel m_CopyIdLb;
        public GameObject m_IsNewSp;
        public GameObject m_ApALl;
        private FubenCopy m_Copy;
        public GameObject m_levelLimitNode;
        public UILabel m_labLvDesc;
        public UILabel m_labLv;


        public void Init(FubenCopy copy)
        {
            m_Copy = copy;
            m_labelNameLb.text = m_Copy.Model.name;
            m_CopyIdLb.text    = m_Copy.GetOrder().ToString();
			m_BossTx.SetTexture(UICommon.GetHeroIcon(copy.Model.heroId), true);
            m_BossTx.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
            // A copy with zero stars counts as new, so the effect is attached under m_IsNewSp and
            // shown.
            if(m_Copy.StarNum <= 0)
            {
                GameObject g = UITools.CreatEffect("mf_duorenfuben_xin_donghua", 0f);
                UITools.AddChildSafe(g, m_IsNewSp);
                m_IsNewSp.gameObject.SetActive(true);
            }
            else
            {
                m_IsNewSp.gameObject.SetActive(false);
            }
            if (m_Copy.Type == FubenChapterEnum.TEAM)
            {
                m_levelLimitNode.SetActive(true);
                m_StarWg.gameObject.SetActive(false);

                // The first color tag is used when the player's level is below playerLevelLimit
                // and the second when it is met. The same tag prefixes both the number and its
                // description.
                string strLv = "[e13838]";
                if (UserManager.Instance.CurPlayer.Level>=copy.Model.playerLevelLimit)
                {
                    strLv = "[43c058]";
                }
                m_labLv.text = strLv + copy.Model.playerLevelLimit.ToString();
                m_labLvDesc.text = strLv+LanguageManager.Instance.GetText("CommonLangue","UIFubenCopyCell1");
            }
            else
            {
                m_levelLimitNode.SetActive(false);
                m_StarWg.gameObject.SetActive(true);

                // Non-team copies hide the level limit and draw StarNum stars vertically into
                // m_StarWg.
                UICommon.CreatStarShow(StarList.StarType.FUBEN, m_Copy.StarNum, m_StarWg, StarList.ShowType.VERTIACAL, 40f, 1.666f, 3);
            }
		}

		#region etc
		public void OpenCopyBattle()
        {
            // The battle page opens only if IsCanOpenCopyBattle allows it. Its "copyid" option is
            // the value that UIFubenCopyBattlePage.DoOpen parses.
            if (UIPageNeedOpenManager.IsCanOpenCopyBattle(m_Copy.Id,true))
            {
                UIPageNeedOpenManager.Instance.SetFubenBattleBackData(false, UIPageNeedOpenManager.BattleBackType.NORMAL);
                UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyBattlePage", "copyid=" + m_Copy.Id, true);
            }
        }
		#endregion
    }
}
