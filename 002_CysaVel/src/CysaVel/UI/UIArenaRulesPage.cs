/*
 * Builds the arena rules page from one of two sources. A plain open fills the texts from language
 * keys and the rank reward list from the local arena rank reward dictionary, then marks the first
 * entry the player's current rank qualifies for. OpenArenaRulesPage instead fetches rules for a
 * given type from KuaFuManager. Its callback opens the page with the "getserData" option, which
 * makes DoOpen skip the local build, and then fills the page from the server data through Init.
 * Each reward row is a UIArenaRulesRankRewardCell whose icons are tied to this page's scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI {
/// <summary>
/// 竞技场规则
/// </summary>
public class UIArenaRulesPage : UIPage
{

    public UILabel m_Title;
    public UITable m_Grid;
    public UIScrollView m_Sroll;

    public UILabel m_HistroyTitle;
    public UILabel m_HistroyDecs;
    public UIGrid m_HistroyGetGrid;

    public UILabel m_BattleInfoTitle;
    public UILabel m_BattleInfoDecs;

    public UILabel m_BigRankRewardTitle;
    public UILabel m_BigRankRewardDecs;

    public UILabel m_RankRewardTitle;
    public UIGrid m_RankRewardGrid;

    /// <summary>
    /// Server data stored by Init; the local path leaves it unset.
    /// </summary>
    RulesRewardData m_rewards;

    public GameObject m_rankObj;
    protected override void DoOpen()
    {
        base.DoOpen();
        // OpenArenaRulesPageCallBack passes "getserData=1" and calls Init after the open. Both
        // paths add rows to m_RankRewardGrid, so the local build is skipped here.
        if (!m_options.ContainsKey("getserData"))
        {
            PvpInit();
        }
    }

    public static void OpenArenaRulesPage(CysaVel.PB.Kuafutype t)
    {
        KuaFuManager.Instance.GetRulesRewardsInfo(t, OpenArenaRulesPageCallBack, null);
    }

    static void OpenArenaRulesPageCallBack(int errorCode, object extraObj, object customObj)
    {
        // Only a zero errorCode opens the page, and extraObj must then be a RulesRewardData.
        if (errorCode == 0)
        {
            UIArenaRulesPage tempRulesPage = UIPageManager.Instance.OpenPage("Arena/UIArenaRulesPage", "getserData=1", true) as UIArenaRulesPage;
            RulesRewardData rewards = (RulesRewardData)extraObj;
            tempRulesPage.Init(rewards);
        }
    }

    void Init(RulesRewardData r)
    {
        // The server path has no current-rank rewards section, so it stays hidden.
        m_rankObj.SetActive(false);
        m_rewards = r;
        m_BattleInfoTitle.text = LanguageManager.Instance.GetText("arena", "pvpbattleRules");
        m_BattleInfoDecs.text = r.RulesDecs;
        m_BigRankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpbigRankReward");
        m_BigRankRewardDecs.text = r.RewardDecs;
        m_RankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpRankReward");

        foreach (RewardDataInfo info in m_rewards.Rewards)
        {
            UIArenaRulesRankRewardCell CellInfo = UITools.CreatObj("UI/Pages/Arena/UIArenaRulesRankRewardCell").GetComponent<UIArenaRulesRankRewardCell>();
            // A single rank shows as "1", and a span with beforeRank 4 and afterRank 10 shows as
            // "4-10".
            string rank = info.beforeRank == info.afterRank? info.beforeRank.ToString() : info.beforeRank + "-" + info.afterRank;
            CellInfo.Init(rank,info.rewards);
            UITools.AddChildSafe(CellInfo.gameObject, m_RankRewardGrid.gameObject);
        }
        m_RankRewardGrid.enabled = true;
        m_RankRewardGrid.Reposition();
    }

    /// <summary>
    /// Unlike Init, this path also repositions the outer table after filling the sections.
    /// </summary>
    void PvpInit()
    {
        PvpBaseInit();
        SetPvpRankReward();
        m_Grid.enabled = true;
        m_Grid.Reposition();
    }

    /// <summary>
    /// 设置可获得奖励
    /// </summary>
    void SetCanGetReward(List<Reward> rewards)
    {
        m_HistroyTitle.text = LanguageManager.Instance.GetText("arena", "keepRankDecs");
        UITools.CleanParentChlid(m_HistroyGetGrid.gameObject);
        // With null rewards the title is still set and the grid is left empty.
        if (rewards == null) return;
        for (int i = 0; i < rewards.Count; i++)
        {
            ItemIcon icon = IconFact.CreateRewardItemIcon(rewards[i],false);
            // Lets drags that start on an icon scroll the page's scroll view.
            icon.gameObject.AddComponent<UIDragScrollView>().scrollView = m_Sroll;
            UITools.AddChild(icon.gameObject, m_HistroyGetGrid.gameObject);
            icon.SetSize(90, 90);
            icon.m_NameLb.transform.localPosition = new Vector3(99, 9, 0);
            icon.m_numLabel.transform.localPosition = new Vector3(99, -22, 0);
            icon.SetShowGoodsTip();

        }
        m_HistroyGetGrid.enabled = true;
        m_HistroyGetGrid.Reposition();
    }

    /// <summary>
    /// 设置排名奖励
    /// </summary>
    void SetPvpRankReward()
    {
        // Makes sure only the first qualifying entry fills the current-rank section.
        bool b = false;
        int dictMaxId = DictDataManager.Instance.dictArenaRankReward.GetArenaRankMaxId();
        // Ids run from 1 through GetArenaRankMaxId inclusive and are read in id order.
        for (int i = 1; i <= dictMaxId; i++)
        {
            DictArenaRankReward.Model dictValue = DictDataManager.Instance.dictArenaRankReward.GetModel(i);
            
            UIArenaRulesRankRewardCell Cell = UITools.CreatObj("UI/Pages/Arena/UIArenaRulesRankRewardCell").GetComponent<UIArenaRulesRankRewardCell>();
            List<Reward> rewards = new List<Reward>();
            for (int j = 0; j < dictValue.rewards.Count; j++)
            {
                DictArenaRankRewardItem.Model rewardItemValue = DictDataManager.Instance.dictArenaRankRewardItem.GetModel(dictValue.rewards[j]);
                Reward r = new Reward(rewardItemValue.classId, rewardItemValue.objId, rewardItemValue.num);
                rewards.Add(r);
            }

            Cell.Init(dictValue.rank.ToString(),rewards);
            UITools.AddChild(Cell.gameObject, m_RankRewardGrid.gameObject);

			// A current rank of 0 never qualifies. With a current rank of 7 and entries for ranks
			// 1, 5, 10, 20 in id order, 10 is the first match, and its rewards fill the section.
			if (ArenaManager.Instance.CurArenaInfo.CurRank != 0 && ArenaManager.Instance.CurArenaInfo.CurRank <= dictValue.rank && !b)
			{
				b = true;
				m_rankObj.SetActive(true);
				SetCanGetReward( rewards);
			}
			else if (!b)
			{
				// Until a match is found, each entry hides the section; after a match, later
				// entries leave it shown. If nothing matches, it stays hidden.
				m_rankObj.SetActive(false);
			}
        }

        m_RankRewardGrid.enabled = true;
        m_RankRewardGrid.Reposition();
		
    }

    void PvpBaseInit()
    {
        m_BattleInfoTitle.text = LanguageManager.Instance.GetText("arena", "pvpbattleRules");
        m_BattleInfoDecs.text = LanguageManager.Instance.GetText("arena", "pvpbattleRulesDecs");
        m_BigRankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpbigRankReward");
        m_BigRankRewardDecs.text = LanguageManager.Instance.GetText("arena", "pvpbigRankRewardDecs");
        m_RankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpRankReward");
    }
}




public class UIArenaRulesRankRewardCell : MonoBehaviour
{
    public UILabel m_RankLb;
    public UIGrid m_Grid;

    /// <summary>
    /// Looks up the open rules page only to get its scroll view, so the page must already be
    /// registered with UIPageManager when cells are built. Both callers build cells from inside
    /// that page.
    /// </summary>
    public void Init(string rank, List<Reward> rewards = null)
    {
        m_RankLb.text = string.Format(LanguageManager.Instance.GetText("arena", "rankTitle"), rank);
        UIArenaRulesPage t = UIPageManager.Instance.GetPage("Arena/UIArenaRulesPage") as UIArenaRulesPage;
        UITools.CleanParentChlid(m_Grid.gameObject);
        if (rewards == null) return;
        for (int i = 0; i < rewards.Count; i++)
        {
            ItemIcon icon = IconFact.CreateRewardItemIcon(rewards[i],false);
            icon.gameObject.AddComponent<UIDragScrollView>().scrollView = t.m_Sroll;
    
            icon.SetShowGoodsTip();
            UITools.AddChild(icon.gameObject, m_Grid.gameObject);
			// The scale is set after parenting and shrinks each icon to 80%.
			icon.gameObject.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
        }
        m_Grid.enabled = true;
        m_Grid.Reposition();

    }
}
}
