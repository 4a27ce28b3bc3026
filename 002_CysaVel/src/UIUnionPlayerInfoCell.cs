/*
 * Shows one row of a union member list and opens the member action tips when clicked. SetDataInfo
 * copies the member's name, VIP level, level, post, last-login text and contribution into labels.
 * It also builds an icon from the captain hero and keeps the member record, uid, quality and star
 * for later. ClickBtn asks UnionManager for the viewing player's own union info, and
 * GetInfoCallBack maps that player's post to a tips type. OpenUnionTips then opens the tips page
 * with the stored member data, unless the row is the viewer's own.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

public class UIUnionPlayerInfoCell : MonoBehaviour
{
    private void InitHeroIcon(CysaVel.Hero hero)
    {
        HeroIcon heroIcon = IconFact.CreateHeroIcon(hero, null);
        // Any icon left under m_heroIcon is removed first, so reusing the cell for another member
        // does not stack icons.
        UITools.CleanParentChlid(this.m_heroIcon.gameObject);
        UITools.AddChildAutoDepth(heroIcon.gameObject, this.m_heroIcon);
        heroIcon.SetSize(70f, 70f);
        heroIcon.ShowInnerStar = true;
        heroIcon.ShowLevel = true;
    }

    private void Start()
    {
        // Sets only the static level caption; the number goes into m_LevelNumLab in SetDataInfo.
        this.m_LevelLab.text = LanguageManager.Instance.GetText("union", "Level");
    }

    public void SetDataInfo(UnionMemberList listInfo, Void_Void callback)
    {
        this.m_callBack = callback;
        this.info = listInfo;
        this.m_PlayerNameLab.text = listInfo.playerInfo.Name;
        this.m_VipLab.text = listInfo.playerInfo.VipLevel.ToString();
        this.m_LevelNumLab.text = listInfo.playerInfo.Level.ToString();
        // Only the three known posts set the label; any other value keeps its previous text.
        if (listInfo.Type == CysaVel.PB.UnionMemberInfo.PostType.BANGZHU)
        {
            this.m_PositionLab.text = LanguageManager.Instance.GetText("union", "postBangZhu");
        }
        else if (listInfo.Type == CysaVel.PB.UnionMemberInfo.PostType.FUBANGZHU)
        {
            this.m_PositionLab.text = LanguageManager.Instance.GetText("union", "postFuBangZhu");
        }
        else if (listInfo.Type == CysaVel.PB.UnionMemberInfo.PostType.BANGZHONG)
        {
            this.m_PositionLab.text = LanguageManager.Instance.GetText("union", "postBangZhong");
        }
        // TimeToStr treats the gap between server time now and the last login as milliseconds.
        long timeStamp = ServerTimerTool.ServerUtcNow - listInfo.NearLogin;
        if (listInfo.IsOnline)
        {
            this.m_NearTiemLab.text = LanguageManager.Instance.GetText("Friends", "online");
        }
        else
        {
            // Only the largest nonzero unit is shown. For 5,000,000 ms, 5000 s gives days 0 and
            // hour 1, so the label shows 1 plus the hour text. If every unit is zero (under one
            // second), the label keeps its previous text.
            int[] formatTime = this.TimeToStr(timeStamp);
            if (formatTime[0] > 0)
            {
                this.m_NearTiemLab.text = formatTime[0] + LanguageManager.Instance.GetText("union", "day");
            }
            else if (formatTime[1] > 0)
            {
                this.m_NearTiemLab.text = formatTime[1] + LanguageManager.Instance.GetText("union", "hour");
            }
            else if (formatTime[2] > 0)
            {
                this.m_NearTiemLab.text = formatTime[2] + LanguageManager.Instance.GetText("union", "minute");
            }
            else if (formatTime[3] > 0)
            {
                this.m_NearTiemLab.text = formatTime[3] + LanguageManager.Instance.GetText("union", "second");
            }
        }
        this.m_UnionGongxianLab.text = listInfo.UnionContribute.ToString();
        this.m_TodayGongxianLab.text = listInfo.TodayContribute.ToString();
        // The captain hero is looked up in the member's hero collection by CaptainHeroId; its
        // quality and star are cached for the tips page.
        CysaVel.Hero hero = listInfo.playerInfo.Heros[listInfo.playerInfo.CaptainHeroId];
        this.InitHeroIcon(hero);
        this.m_quality = hero.Quality;
        this.m_star = hero.Star;
        this.commonId = listInfo.playerInfo.Uid;
    }

    /// <summary>
    /// hour is the total hour count, not hours within a day, while minute and second come from the
    /// remainder of the current hour. For 93,784,000 ms: 93784 s gives hour 26, days 1, remainder
    /// 184 s, minute 3 and second 4. SetDataInfo checks days first, so the total hour count shows
    /// only when days is 0, and it is then below 24.
    /// </summary>
    public int[] TimeToStr(long msec)
    {
        int totalSeconds = (int)(msec / 1000L);
        int hour = totalSeconds / 3600;
        int days = totalSeconds / 3600 / 24;
        int secondsOfHour = totalSeconds % 3600;
        int minute = secondsOfHour / 60;
        int second = secondsOfHour % 60;
        return new int[]
        {
            days,
            hour,
            minute,
            second
        };
    }

    public void ClickBtn()
    {
        UnionManager.Instance.GetUnionInfo(new LogicDelegate(this.GetInfoCallBack), null);
    }

    /// <summary>
    /// The tips type depends on the viewer's own post, not the clicked member's: BANGZHU gives 0,
    /// FUBANGZHU 1 and BANGZHONG 2. Any other post opens nothing.
    /// </summary>
    private void GetInfoCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList info = extraObj as UnionBaseInfoList;
            if (info.type == CysaVel.PB.UnionBaseInfo.PostType.BANGZHU)
            {
                this.OpenUnionTips(0);
            }
            else if (info.type == CysaVel.PB.UnionBaseInfo.PostType.FUBANGZHU)
            {
                this.OpenUnionTips(1);
            }
            else if (info.type == CysaVel.PB.UnionBaseInfo.PostType.BANGZHONG)
            {
                this.OpenUnionTips(2);
            }
        }
    }

    private void OpenUnionTips(int type)
    {
        // Clicking one's own row only shows a message box.
        if (this.info.playerInfo.Uid == UserManager.Instance.CurPlayer.Uid)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "notyourself"));
        }
        else
        {
            UIPage uipage = UIPageManager.Instance.OpenPage("Union/UnionTips", "type=" + type, true);
            uipage.GetComponent<UnionTips>().SetData(this.info.playerInfo.Uid, this.info.playerInfo.CaptainHeroId, this.info.playerInfo.FightPower, this.info.playerInfo.Name, this.commonId, this.m_quality, this.m_star, this.info.Type, this.m_callBack);
        }
    }

    public UILabel m_PlayerNameLab;

    public UILabel m_VipLab;

    public UILabel m_LevelLab;

    public UILabel m_LevelNumLab;

    public UILabel m_PositionLab;

    public UILabel m_NearTiemLab;

    public UILabel m_UnionGongxianLab;

    public UILabel m_TodayGongxianLab;

    public UISprite m_vip;

    public GameObject m_playerIcon;

    public UIWidget m_heroIcon;

    /// <summary>
    /// The member's uid, copied in SetDataInfo and passed to the tips page.
    /// </summary>
    private long commonId;

    private CysaVel.PB.InstPlayerHero otherPlayerInfo;

    private Void_Void m_callBack;

    private int m_quality;

    private int m_star;

    private List<CysaVel.PB.InstPlayerHero> m_otherPlayerInfoList = new List<CysaVel.PB.InstPlayerHero>();

    private UnionMemberList info = new UnionMemberList();
}
