/*
 * Runs the page for a timed dragon treasure event. It reads the shared activity info from
 * DragonTreasureManager and fills in the stats, reward icons and team icons. It then sets a single
 * action button by comparing server time with the sign-up and war windows. OnButtonClick sends
 * sign, cancel sign or enter battle according to m_curButtonState. Sign and cancel replies, a
 * covering page closing, the activity-begin callback and timer expiry all call ResendGetInfo,
 * whose reply rebuilds the page through RefreshAllPage. One timer id is kept; it is removed before
 * each replacement and on close or destroy.
 */
using CysaVel.UI;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
public class UIDragonTreasurePage : UIPage
{
    public List<UILabel> m_fixedLabels;
    public UILabel m_signedPopulation;
    public UILabel m_fieldCount;
    public UILabel m_myFieldIndex;
    public UILabel m_activityServers;
    public UILabel m_activityTime;
    public UILabel m_activityRule;

    public UIGrid m_rewardGrid;

    public UILabel m_wordOnBtn;
    public GameObject m_button;
    public UILabel m_activityTip;

    public UIGrid m_zhenrongGrid;
    public GameObject m_noZhenrongRoot;
    public GameObject m_zhenrongRoot;

    private DragonTreasureOpenInfo m_activityInfo;
    /// <summary>
    /// Chosen in RefreshButtonState; while it is still None, OnButtonClick only logs an error.
    /// </summary>
    private ButtonStateType m_curButtonState = ButtonStateType.None;

    /// <summary>
    /// End time in ServerUtcNow units; RefreshTimer divides the remaining gap by 1000 for display.
    /// </summary>
    private long m_curCountDownEndTime;
    private int m_timerId;
    /// <summary>
    /// Format string for the countdown tip, filled with the remaining count.
    /// </summary>
    private string m_curTipStr;

    enum ButtonStateType
    {
        Sign, CancleSign, EnterBattle, None,
    }

    protected override void DoOpen()
	{
		base.DoOpen();

        // Paired with the unregister calls in DoClose and OnDestroy.
        DragonTreasureManager.Instance.RegisterActivityBeginCallback(ResendGetInfo);

        Init();
	}

    public override void DoClose()
    {
        TimerFactory.GetInstance().Remove(m_timerId);

        DragonTreasureManager.Instance.UnRegisterActivityBeginCallback(ResendGetInfo);

        base.DoClose();
    }

    public override void OnCoverPageRemove(UIPage coverPage)
    {
        base.OnCoverPageRemove(coverPage);
        // Fresh info is fetched whenever a page covering this one is removed, for example after
        // the team change page.
        ResendGetInfo();
    }

    void OnDestroy()
    {
        TimerFactory.GetInstance().Remove(m_timerId);

        DragonTreasureManager.Instance.UnRegisterActivityBeginCallback(ResendGetInfo);
    }

    #region msg

    /// <summary>
    /// Does nothing if this page is already current; otherwise it requests the info and opens the
    /// page only on a successful reply, so RefreshAllPage reads data already received.
    /// </summary>
    public static void OpenDragonTreasurePage()
    {
        if (UIPageManager.Instance.CurPage is UIDragonTreasurePage)
        {
            return;
        }

        DragonTreasureManager.Instance.SendGetDragonTreasureInfo(RecvGetDragonTreasureInfo);
    }

    private static uint RecvGetDragonTreasureInfo(object ipacket, bool issuccess)
    {
        if (issuccess)
        {
            UIPageManager.Instance.ClosePagesRetainBottom();
            UIPageManager.Instance.OpenPage("DragonTreasure/UIDragonTreasurePage", string.Empty, true);
        }

        return 0;
    }

    private void Init()
    {
        // Keys match m_fixedLabels by position; more than these eight labels would make s[i]
        // throw.
        string[] s = new string[] { "baomingrenshu", "zhanchangshuliang", "nindezhanchang", "huodongshijian", "canzhanserver", "huodongRule", "huodongjiangli", "change" };
        for (int i = 0; i < m_fixedLabels.Count; ++i)
        {
            m_fixedLabels[i].text = LanguageManager.Instance.GetText("dragonTreasure", s[i]);
        }

        RefreshAllPage();
    }

    private void RefreshAllPage()
    {
        // Re-reads the manager's info on every refresh so the page reflects the latest reply.
        m_activityInfo = DragonTreasureManager.Instance.DragonTreasureActivityInfo;

        m_signedPopulation.text = m_activityInfo.m_signPopulation.ToString();
        m_fieldCount.text = m_activityInfo.m_fieldCount.ToString();
        m_myFieldIndex.text = m_activityInfo.m_myFieldIndex.ToString();
        m_activityServers.text = m_activityInfo.m_serverDesc;
        m_activityTime.text = m_activityInfo.m_activityTime;
        m_activityRule.text = LanguageManager.Instance.GetText("dragonTreasure", "rule");

        if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
        {
            m_activityRule.spacingY =0;
        }

        // A field index of 0 is replaced by the pending text instead of showing 0.
        if (m_activityInfo.m_myFieldIndex == 0)
        {
            m_myFieldIndex.text = LanguageManager.Instance.GetText("dragonTreasure", "daiding");
        }
        if (m_rewardGrid != null)
        {
            // Old icons are removed first because this runs again on every refresh.
            UITools.CleanParentChlid(m_rewardGrid.gameObject);
            // 奖励图标
            float scale = 0.8f;
            foreach (Reward rd in m_activityInfo.m_rewards)
            {
                ItemIcon icon = IconFact.CreateRewardItemIcon(rd);
                UITools.AddChildAutoDepth(icon.gameObject, m_rewardGrid.GetComponent<UIWidget>());
                icon.transform.localScale = new Vector3(scale, scale, scale);
                icon.SetShowGoodsTip();
            }
            m_rewardGrid.Reposition();
        }

        RefreshButtonState();
    }
    
    private void RefreshZhenrong(bool signed, Dictionary<int, int> team)
    {
        m_zhenrongRoot.SetActive(signed);
        m_noZhenrongRoot.SetActive(!signed);
        if (signed && team != null)
        {
            UITools.CleanParentChlid(m_zhenrongGrid.gameObject);

            //创建信息
            for (int k = 0; k < team.Count; k++)
            {
                if (team.ContainsKey(k))
                {
                    Hero hero = HeroManager.Instance.GetHero(team[k]);
                    HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
                    UITools.AddChildAutoDepth(icon.gameObject, m_zhenrongGrid.GetComponent<UIWidget>());
                    icon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                }
            }
            m_zhenrongGrid.Reposition();
        }
    }

    private void RefreshButtonState()
    {
        bool teamRefresh = false;
        long curTime = ServerTimerTool.ServerUtcNow;
        // Comparisons are strict, so at an instant equal to a boundary no branch matches; the
        // button keeps its old state and the team area is hidden.
        if (curTime < DragonTreasureManager.Instance.SignEndTime && curTime > DragonTreasureManager.Instance.SignStartTime)
        {
            // 可报名可取消报名
            m_activityTip.gameObject.SetActive(false);
            m_button.SetActive(true);

            if (m_activityInfo.m_isSigned)
            {
                teamRefresh = true;
                m_curButtonState = ButtonStateType.CancleSign;
                m_wordOnBtn.text = LanguageManager.Instance.GetText("dragonTreasure","quxiaobaoming");
            }
            else
            {
                m_curButtonState = ButtonStateType.Sign;
                m_wordOnBtn.text = LanguageManager.Instance.GetText("dragonTreasure", "baoming");
            }

            // Remaining sign-up time; when the timer created with it fires, OnSignTimeUp fetches
            // info so the page moves on to the next phase.
            int lastTime = (int)(DragonTreasureManager.Instance.SignEndTime - ServerTimerTool.ServerUtcNow);
            // The old timer is removed first so repeated refreshes never leave two running.
            TimerFactory.GetInstance().Remove(m_timerId);
            m_timerId = TimerFactory.GetInstance().CreateAndStart(lastTime, OnSignTimeUp, false, false, true);
        }
        else if (curTime < DragonTreasureManager.Instance.WarEndTime && curTime > DragonTreasureManager.Instance.WarStartTime)
        {
            //在活动期间
            if (m_activityInfo.m_canEnter)
            {
                //可进入
                teamRefresh = true;
                m_curButtonState = ButtonStateType.EnterBattle;
                m_activityTip.gameObject.SetActive(false);
                m_button.SetActive(true);
                m_wordOnBtn.text = LanguageManager.Instance.GetText("dragonTreasure", "jinruhuodong");
            }
            else
            {
                m_button.SetActive(false);
                m_activityTip.gameObject.SetActive(true);
                if (m_activityInfo.m_isSigned)
                {
                    teamRefresh = true;
                    m_activityTip.text = LanguageManager.Instance.GetText("dragonTreasure", "youcanntgetinlayer");
                }
                else
                {
                    m_activityTip.text = LanguageManager.Instance.GetText("dragonTreasure", "younotsigned");
                }
            }
        }
        else if (curTime < DragonTreasureManager.Instance.WarStartTime && curTime > DragonTreasureManager.Instance.SignEndTime )
        {
            teamRefresh = m_activityInfo.m_isSigned;
            m_button.SetActive(false);
            m_curTipStr = LanguageManager.Instance.GetText("dragonTreasure", "toBattlebegin");
            m_curCountDownEndTime = DragonTreasureManager.Instance.WarStartTime;
            m_activityTip.gameObject.SetActive(true);
            // Called once directly so the tip has a value before the first tick.
            RefreshTimer(string.Empty);

            TimerFactory.GetInstance().Remove(m_timerId);
            m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, RefreshTimer, true, false, true);
        }
        else if (curTime < DragonTreasureManager.Instance.SignStartTime || curTime > DragonTreasureManager.Instance.WarEndTime)
        {
            m_button.SetActive(false);
            m_activityTip.text = LanguageManager.Instance.GetText("dragonTreasure", "tosignbegin");
            m_activityTip.gameObject.SetActive(true);
        }

        RefreshZhenrong(teamRefresh, m_activityInfo.m_teamInfo);
    }

    private void RefreshTimer(string str)
    {
        // Example: a war start 65,500 ahead of now gives dif 65 in the tip; once dif turns
        // negative the timer is removed and info fetched again if the page is still open.
        long dif = (m_curCountDownEndTime - ServerTimerTool.ServerUtcNow) / 1000;
        if (dif >= 0)
        {
            string s = string.Format(m_curTipStr, dif);
            m_activityTip.text = s;
        }
        else
        {
            TimerFactory.GetInstance().Remove(m_timerId);
            if (this.IsOpen())
            {
                ResendGetInfo();
            }
        }
    }

    public void OnButtonClick()
    {
        switch (m_curButtonState)
        {
            case ButtonStateType.Sign:
                DragonTreasureManager.Instance.SendDragonTreasureSign(RecvSignCallback);
                break;
            case ButtonStateType.CancleSign:
                DragonTreasureManager.Instance.SendDragonTreasureCancleSign(RecvCancleSignCallback);
                break;
            case ButtonStateType.EnterBattle:
                SceneManager.Instance.RequestDragonTreasureBattle(global::CysaVel.PB.SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_MMO);
                break;
            default:
                LogFact.Inst().LogError("DragonTreasure SignButton State Error");
                break;
        }
    }

    public void OnChangeZhenrongClick()
    {
        long curTime = ServerTimerTool.ServerUtcNow;
        // The team can change only inside the sign-up window and after signing; otherwise a
        // message box is shown.
        if (curTime < DragonTreasureManager.Instance.SignEndTime && curTime > DragonTreasureManager.Instance.SignStartTime && m_activityInfo.m_isSigned)
        {
            UIBattleShowHero.CreatUIBattleShow(() => {
                UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=8", true);
            });
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("dragonTreasure", "canntChangeTeam"));
        }
    }

    private uint RecvSignCallback(object ipacket, bool issuccess)
    {
        if (issuccess)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("dragonTreasure", "signsuc"));
            ResendGetInfo();
        }

        return 0;
    }

    private uint RecvCancleSignCallback(object ipacket, bool issuccess)
    {
        if (issuccess)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("dragonTreasure","canclesignsuc"));
            ResendGetInfo();
        }

        return 0;
    }

    /// <summary>
    /// Reply handler for ResendGetInfo; a failed reply leaves the page as it was.
    /// </summary>
    private uint RecvRefreshAllInfo(object ipacket, bool issuccess)
    {
        if (issuccess)
        {
            RefreshAllPage();
        }

        return 0;
    }
    #endregion

    #region activity

    private void ResendGetInfo()
    {
        DragonTreasureManager.Instance.SendGetDragonTreasureInfo(RecvRefreshAllInfo);
    }

    private void OnSignTimeUp(string str)
    {
        ResendGetInfo();
    }

    #endregion
}
}
