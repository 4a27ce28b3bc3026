/*
 * Shows the arena reward list in two modes, point rewards and rank rewards, switched by a tab.
 * Opening resets the mode, optionally from the "type" option, and hands it to the tab along with
 * OnTabChange as its callback. The first switch to each mode in an opening asks ArenaManager for
 * that mode's data, and the reply callback marks it fetched and redraws. Redrawing fills the
 * header labels, rebuilds the grid of reward cells, and scrolls toward the last received reward.
 * The two fetched flags are the only state kept between tab switches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI {
public class UIArenaRewardPage : UITabTogglesPage 
{
    /// <summary>
    /// 提供的奖励类型 
    /// </summary>
    public enum RewardType
    {
        /// <summary> 积分奖励 </summary>
        PointReward = 0,
        /// <summary> 排名奖励 </summary>
        RankReward = 1,
    }
    /// <summary> 奖励类型 </summary>
    RewardType m_rewardType = RewardType.PointReward;

    /// <summary> 滑动项 </summary>
    public UITab m_tab;
    /// <summary> 当前积分或者排名 第一列表头title </summary>
    public UILabel m_pointorRankTitle;
    /// <summary> 显示当前排名或者积分 </summary>
    public UILabel m_pointOrRank;
    /// <summary>  排名时显示 排名列小标题 </summary>
    public UILabel m_rankDecs;
    /// <summary>  积分时显示 证明1字段 </summary>
    public UILabel m_dec1;
    /// <summary>  积分时显示 证明2字段 </summary>
    public UILabel m_dec2;

    /// <summary>  滑动 </summary>
    public UIScrollView m_scroll;
    /// <summary>  排列方式 </summary>
    public UIGrid m_grid;


    /// <summary> 是否从服务器拿奖励 </summary>
    bool isHasSendServer_Point = false;
    /// <summary>
    /// Set only by the matching server callback on success and cleared on every open, so each mode
    /// is fetched at most once per opening unless a request fails.
    /// </summary>
    bool isHasSendServer_Rank = false;
    /// <summary>
    /// Resets the mode and both fetch flags before reading options, so a reopened page starts in
    /// point mode and fetches both lists anew.
    /// </summary>
    protected override void DoOpen()
    {
        base.DoOpen();
        m_rewardType = RewardType.PointReward;
        isHasSendServer_Point = false;
        isHasSendServer_Rank = false;

        // If any options are passed, the "type" entry is parsed as the RewardType number, so
        // "type=1" opens in rank mode.
        if(m_options.Count != 0)
        {
            m_rewardType = (RewardType)int.Parse(m_options["type"]);
        }
        InitBase();
    }

    /// <summary>
    /// 先把基础信息过度一下
    /// </summary>
    public void InitBase()
    {
        if (m_tab != null)
        {
            // Nothing in DoOpen fetches or draws; all fetching and redrawing goes through
            // OnTabChange, which the tab is given as its callback.
            m_tab.Init((int)m_rewardType, OnTabChange);
        }
   
    }

    /// <summary>
    /// Only sets the header labels. Point mode shows the current points and two explanation lines,
    /// the first formatted with the configured reset time. Rank mode shows the current rank and the
    /// rank subtitle and hides both explanation lines.
    /// </summary>
    public void InitText()
    {
        switch (m_rewardType)
        {
            case RewardType.PointReward:
                m_pointorRankTitle.text = LanguageManager.Instance.GetText("arena", "myPointTitle");
                m_pointOrRank.text = ArenaManager.Instance.PointRewardInfo.CurPoint.ToString();
                m_rankDecs.text = LanguageManager.Instance.GetText("arena", "rankToGetReward");
                m_rankDecs.gameObject.SetActive(false);
                int time = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaPlayerPointResetTime);
                m_dec1.text = string.Format(LanguageManager.Instance.GetText("arena", "fightInArenaGetPoints"), time.ToString());
                m_dec2.text = LanguageManager.Instance.GetText("arena", "getPointDes");
                m_dec1.gameObject.SetActive(true);
                m_dec2.gameObject.SetActive(true);
                break;
            case RewardType.RankReward:

                m_pointorRankTitle.text = LanguageManager.Instance.GetText("arena", "myrankTitle");
                // The header rank comes from CurArenaInfo.CurRank, while RefreshShowType judges
                // reached rank rewards by RankRewardInfo.BestRank.
                m_pointOrRank.text = ArenaManager.Instance.CurArenaInfo.CurRank.ToString();
                m_rankDecs.text = LanguageManager.Instance.GetText("arena", "rankToGetReward");
                m_rankDecs.gameObject.SetActive(true);
                m_dec1.gameObject.SetActive(false);
                m_dec2.gameObject.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// Each request passes the matching callback, which on success marks that mode fetched and
    /// redraws.
    /// </summary>
    public void SendServerGetReward()
    {
        switch (m_rewardType)
        {
            case RewardType.PointReward:
                {
                    ArenaManager.Instance.GetArenaPointRewardsInfo(OnClickJifenCallBack, null);
                }
                break;
            case RewardType.RankReward:
                {
                    ArenaManager.Instance.GetArenaTopRankRewardsInfo(OnClickRewardCallBack, null);
                }
                break;
        }
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshScreen()
    {
        InitText();
        RefreshShowType();
    }

    /// <summary> 排名奖励信息回调 </summary>
    public void OnClickRewardCallBack(int errorCode, object extraObj,object customObj)
    {
        // A nonzero errorCode leaves the flag false and the screen unchanged, so the next switch
        // to this tab requests again.
        if (errorCode == 0)
        {
            isHasSendServer_Rank = true;
            RefreshScreen();
        }
    }
    public void OnClickJifenCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            isHasSendServer_Point = true;
            RefreshScreen();
        }
    }

    /// <summary> tab </summary>
    public bool OnTabChange(int index)
    {
        // The index is cast straight to RewardType, so the tab order must match the enum: 0 for
        // points, 1 for rank.
        m_rewardType = (RewardType)index;
        switch (m_rewardType)
        {
            case RewardType.PointReward:
                {
                    // On the first visit in this opening, the reply callback does the redraw, so
                    // the method returns without drawing now.
                    if (!isHasSendServer_Point)
                    {
                        SendServerGetReward();
                        return true;
                    }
                }
                break;
            case RewardType.RankReward:
                {
                    if (!isHasSendServer_Rank)
                    {
                        SendServerGetReward();
                        return true;
                    }
                }
                break;
        }
        // Reached only when this mode was fetched earlier in this opening, so it redraws from what
        // ArenaManager already holds.
        RefreshScreen();
        return true;
    }

    /// <summary>
    /// Resting position of the scroll view. RefreshShowType resets to the same literal, and
    /// InitRewardScrollOffset offsets from it.
    /// </summary>
    Vector3 RANK_REWARD_ORIGNAL_POS = new Vector3(268, 0, 0);
    public void RefreshShowType()
    {
        UITools.CleanParentChlid(m_grid.gameObject);

        // Clip offset and position are zeroed together, and InitRewardScrollOffset later moves
        // both from this state.
        UIPanel tempScroll = m_scroll.GetComponent<UIPanel>();
        if (tempScroll != null)
        {
            tempScroll.clipOffset = new Vector2(0, 0);
        }
        m_scroll.transform.localPosition = new Vector3(268, 0, 0);

        // Row index of the last received reward in display order, passed to
        // InitRewardScrollOffset. It stays 0 if nothing has been received.
        int tempHasgotIndex = 0;
        switch (m_rewardType)
        {
            case RewardType.PointReward:
                {
                    ArenaPointRewardInfo PrewardInfos = ArenaManager.Instance.PointRewardInfo;

                    //积分排序
                    ArenaManager.Instance.PointRewardInfo.ArenaPointRewards.Sort((ArenaPointReward r1, ArenaPointReward r2) =>
                    {
                        return UITools.SortFromSmallToBig(r1.NeedPoint, r2.NeedPoint);
                    });

                    //末项移到首位
                    List<ArenaPointReward> getArenaPoint = ArenaManager.Instance.PointRewardInfo.ArenaPointRewards;
                    // Sorting and then rotating changes ArenaManager's own list. Needs of 100,
                    // 300, 200 sort to 100, 200, 300 and end as 300, 100, 200, with the largest
                    // requirement shown first. The sort runs before the rotation on every refresh,
                    // so repeated refreshes give the same order.
                    ArenaPointReward tempPoint = getArenaPoint[getArenaPoint.Count - 1];
                    getArenaPoint.RemoveAt(getArenaPoint.Count - 1);
                    getArenaPoint.Insert(0, tempPoint);

                    for (int i = 0; i < PrewardInfos.ArenaPointRewards.Count; i++)
                    {
                        bool isGet = PrewardInfos.IsRewardreceived(PrewardInfos.ArenaPointRewards[i].Id);
                        // True when the current points meet the requirement, whether or not the
                        // reward was already received.
                        bool isReach = ArenaManager.Instance.PointRewardInfo.CurPoint >= PrewardInfos.ArenaPointRewards[i].NeedPoint;

                        GameObject tempObj = UITools.CreatObj("UI/Pages/Arena/UIArenaRewardCell"); ;
                        if (tempObj == null)
                        {
                            // A failed load ends the build here, which skips the grid layout and
                            // the scroll offset.
                            return;
                        }
                        UIArenaRewardCell tempCell = tempObj.GetComponent<UIArenaRewardCell>();
                        // The first row, which holds the largest-point reward after the rotation,
                        // gets a pale yellow background.
                        if (i == 0)
                        {
                            tempCell.m_bg.color = new Color((255f / 255f), (235f / 255f), (146f / 255f));
                        }


                        if (tempCell != null)
                        {
                            tempCell.Init(PrewardInfos.ArenaPointRewards[i], isGet, isReach);
                        }
                        if (isGet)
                        {
                            // Later received rows overwrite this, so it ends as the row of the
                            // last received reward.
                            tempHasgotIndex = i;
                        }
                        tempObj.name = PrewardInfos.ArenaPointRewards[i].NeedPoint.ToString();
                        UITools.AddChild(tempObj, m_grid.gameObject);
                    }

                    m_grid.enabled = true;
                    m_grid.Reposition();
                }
                break;
            case RewardType.RankReward:
                {
                    ArenaRankRewardInfo RrankInfos = ArenaManager.Instance.RankRewardInfo;
                    // Walks the rank list from its end, so the last entry is drawn first.
                    for (int i = RrankInfos.ArenaRankRewards.Count - 1; i >= 0; i--)
                    {
                        bool isGet = RrankInfos.IsRewardreceived(RrankInfos.ArenaRankRewards[i].Id);
                        // Lower rank numbers are better: a best rank of 3 reaches a reward needing
                        // rank 10 but not one needing rank 1.
                        bool isReach = RrankInfos.BestRank <= RrankInfos.ArenaRankRewards[i].NeedRank;

                        GameObject tempObj = UITools.CreatObj("UI/Pages/Arena/UIArenaRewardCell");
                        if (tempObj != null)
                        {
                            UIArenaRewardCell tempCell = tempObj.GetComponent<UIArenaRewardCell>();
                            if (tempCell != null)
                            {
                                tempCell.Init(RrankInfos.ArenaRankRewards[i], isGet, isReach);
                            }
                            UITools.AddChild(tempObj, m_grid.gameObject);
                        }
                        if (isGet)
                        {
                            // Counts from the top of the display plus one: with 5 entries, i = 4
                            // is drawn first and gives 1. Because i descends, the final value
                            // comes from the smallest received i.
                            tempHasgotIndex = RrankInfos.ArenaRankRewards.Count - i;
                        }

                        // The layout is redone after every added cell.
                        m_grid.enabled = true;
                        m_grid.Reposition();
                    }
                }
                break;
        }
        InitRewardScrollOffset(tempHasgotIndex);
    }

    /// <summary>
    /// Either scrolls so the list moves up by index rows, or jumps to the very bottom when that row
    /// is near the end. Example: 10 cells of height 100 in a 400-high panel give 4 visible cells, a
    /// content height of 1000 and an overflow of 600. The threshold is 10 - 4 - 1 = 5, so index 3
    /// sets position y to 300 and clip offset y to -300, and index 6 sets 600 and -600.
    /// </summary>
    void InitRewardScrollOffset(int index)
    {
        float viewAreaHeight = m_grid.transform.childCount * m_grid.cellHeight;
        float scrollViewHeight = m_scroll.GetComponent<UIPanel>().height;
        float ViewCellNum = scrollViewHeight / m_grid.cellHeight;
        // Content height minus view height, the farthest the list can scroll.
        float halfViewAreaHeight = viewAreaHeight - scrollViewHeight;
        if (index >= m_grid.transform.childCount - ViewCellNum - 1)
        {
            // Position and clip offset move by the same amount in opposite directions, which keeps
            // NGUI panel content in place while shifting the visible window.
            m_scroll.transform.localPosition = new Vector3(RANK_REWARD_ORIGNAL_POS.x, halfViewAreaHeight - RANK_REWARD_ORIGNAL_POS.y, RANK_REWARD_ORIGNAL_POS.z);
            m_scroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, -halfViewAreaHeight + RANK_REWARD_ORIGNAL_POS.y);
        }
        else
        {
            float ControlOffsetY = RANK_REWARD_ORIGNAL_POS.y - index * m_grid.cellHeight;
            m_scroll.transform.localPosition = new Vector3(RANK_REWARD_ORIGNAL_POS.x, -ControlOffsetY, RANK_REWARD_ORIGNAL_POS.z);
            m_scroll.GetComponent<UIPanel>().clipOffset = new Vector2(0, ControlOffsetY);
        }
    }
}
}
