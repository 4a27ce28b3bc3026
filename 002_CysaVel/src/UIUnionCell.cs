/*
 * Renders one union in a ranked list and handles joining it. SetDataInfo fills the rank badge,
 * name, icon, level, member count, level limit and join policy. It then picks which of the join
 * button, the full label or the not-eligible label to show, based on the entry's JoinType. A join
 * click first asks UnionManager for the remaining apply count. The answer then sends either an
 * apply with 0 or, for a pending application, a cancel with 1, and JoinApplyCallBack flips the
 * button between those two states. If the server reports that the player was let in at once, the
 * cell fires its callback, opens the union main page, broadcasts the new guild name and refreshes
 * the union data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CysaVel.UI;

public class UIUnionCell:MonoBehaviour
{
    public UISprite m_rankBg;
    public UILabel m_rankLb;
    public UISprite m_UnionIcon;
	public UILabel m_UnionName;
	public UILabel m_UnionLevel;
	public UILabel m_UnionCount;
	public UILabel m_UnionLimitLev;
	public UILabel m_UnionLitmitDesc;
    public UILabel m_Full;
    public UILabel m_NotSize;
    public UIButton m_JoinBtn;
    public UILabel m_JoinBtnLab;
    public GameObject fullObj;
	public int m_UnionId;
    /// <summary>
    /// The number of applications the player may still send, as last reported by the server; zero
    /// or less blocks a new apply.
    /// </summary>
    private int canApplyCount;
    private CysaVel.Void_Void m_callBack;
    /// <summary>
    /// true means the button sends an apply; false means it cancels a pending one.
    /// </summary>
    private bool isClick = true;
    private CysaVel.UnionRankInfoData info = new CysaVel.UnionRankInfoData();

    /// <summary>
    /// Ranks 1 to 3 use their own sprites and hide the number. Any other rank, including 0 or a
    /// negative value, shows the number on a generic sprite.
    /// </summary>
    private void SetRankBgShow(int rank)
    {
        switch(rank)
        {
            case 1:
                m_rankBg.spriteName = "liaotian_img_1";
                m_rankLb.gameObject.SetActive(false);
                break;

            case 2:
                m_rankBg.spriteName = "liaotian_img_2";
                m_rankLb.gameObject.SetActive(false);
                break;

            case 3:
                m_rankBg.spriteName = "liaotian_img_3";
                m_rankLb.gameObject.SetActive(false);
                break;

            default:
                m_rankBg.spriteName = "pu_img_xiaotubiao_2";
                m_rankLb.text = rank.ToString();
                m_rankLb.gameObject.SetActive(true);
                break;
        }
        // Resizes the badge so that each chosen sprite shows at its native size.
        m_rankBg.MakePixelPerfect();
    }

    public void SetDataInfo(CysaVel.UnionRankInfoData listInfo, CysaVel.Void_Void callBack)
    {
        info = listInfo;
        m_callBack = callBack;
        SetRankBgShow(listInfo.Rank);
        m_UnionId = listInfo.UnionId;
        m_UnionName.text = listInfo.UnionName;
        m_UnionIcon.spriteName = "banghui_icon_" + listInfo.IconId;
        m_UnionLevel.text = LanguageManager.Instance.GetText("union", "Level") + listInfo.Level;
        // The count is wrapped in an NGUI color tag, with one color below capacity and another
        // when exactly full. A count above the maximum leaves the label as it was.
        if (listInfo.MemberNum < listInfo.MemberMaxNum)
        {
            m_UnionCount.text = "[69cb67]" + listInfo.MemberNum + "/" + listInfo.MemberMaxNum + "[-]";
        }
        else if (listInfo.MemberNum == listInfo.MemberMaxNum)
        {
            m_UnionCount.text = "[d54848]" + listInfo.MemberNum + "/" + listInfo.MemberMaxNum + "[-]";
        }
        if (listInfo.LimitLevel == 0)
        {
            m_UnionLimitLev.text = LanguageManager.Instance.GetText("union", "noLimit");
        }
        else
        {
            // The stored limit is a step that maps to a level as step*5+20; for example, 2 gives
            // 30.
            m_UnionLimitLev.text =(listInfo.LimitLevel * 5 + 20) + LanguageManager.Instance.GetText("battle_result", "lvtitle");
        }
        if (listInfo.LimitDesc == 0)
        {
            m_UnionLitmitDesc.text = LanguageManager.Instance.GetText("union", "freeJoin");
        }
        else if (listInfo.LimitDesc == 1)
        {
            m_UnionLitmitDesc.text = LanguageManager.Instance.GetText("union", "needApply");
        }
        else
        {
            m_UnionLitmitDesc.text = LanguageManager.Instance.GetText("union", "refuseall");
            m_UnionLimitLev.gameObject.SetActive(false);
        }


        if (listInfo.Type == CysaVel.PB.UnionListInfo.JoinType.CANJOIN)
        {
            m_Full.gameObject.SetActive(false);
            m_NotSize.gameObject.SetActive(false);
            m_JoinBtn.gameObject.SetActive(true);
            m_JoinBtnLab.text = LanguageManager.Instance.GetText("team", "join");
        }
        else if (listInfo.Type == CysaVel.PB.UnionListInfo.JoinType.NOTJOIN)
        {
            m_JoinBtn.gameObject.SetActive(false);
            m_Full.gameObject.SetActive(false);
            m_NotSize.gameObject.SetActive(true);
            m_NotSize.text = LanguageManager.Instance.GetText("union", "NotSize");
        }
        else if (listInfo.Type == CysaVel.PB.UnionListInfo.JoinType.MEMBERFULL)
        {
            m_JoinBtn.gameObject.SetActive(false);
            m_NotSize.gameObject.SetActive(false);
            m_Full.gameObject.SetActive(true);
            m_Full.text = LanguageManager.Instance.GetText("union", "Full");
        }
        else if (listInfo.Type == CysaVel.PB.UnionListInfo.JoinType.APPLYING)
        {
            m_JoinBtn.gameObject.SetActive(true);
            m_Full.gameObject.SetActive(false);
            m_NotSize.gameObject.SetActive(false);
            // A pending application turns the join button into a cancel button by clearing
            // isClick.
            m_JoinBtnLab.text = LanguageManager.Instance.GetText("union", "conditionover");
            isClick = false;
        }
        else if (listInfo.Type == CysaVel.PB.UnionListInfo.JoinType.REFUSE)
        {
            m_JoinBtn.gameObject.SetActive(false);
            m_Full.gameObject.SetActive(false);
            m_NotSize.gameObject.SetActive(true);
            m_NotSize.text = LanguageManager.Instance.GetText("union", "refuseapply");
        }
    }

    public void ClickJoinBtn()
    {
        // The apply itself is sent from GetApplyCountCallBack once the count is known.
        CysaVel.UnionManager.Instance.ApplyUnionCount(new CysaVel.LogicDelegate(GetApplyCountCallBack), null);

    }

    private void JoinApplyCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList data = extraObj as UnionBaseInfoList;
            // IsCanel 0 answers an apply and IsCanel 1 answers a cancel.
            if (data.IsCanel == 0)
            {
                isClick = false;
                m_JoinBtnLab.text = LanguageManager.Instance.GetText("union", "conditionover");
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "applySuccess"));
                // isPass means the player joined without waiting for approval, so the UI moves
                // straight to the union main page.
                if (data.isPass)
                {
                    if (m_callBack != null)
                    {
                        m_callBack();
                    }
					UIPageManager.Instance.OpenPage("Union/UIUnionMainPage");
                    CysaVel.SceneEvent_GrowTogic_GuildNameChange event1 = new CysaVel.SceneEvent_GrowTogic_GuildNameChange();
                    event1.newGuildName = data.unionName;
                    event1.oldGuildName = string.Empty;
                    CysaVel.SceneEventManager.SendEvent(event1);
                    // The union info request updates the current player's union fields through
                    // GetBaseInfoCallBack.
                    CysaVel.UnionManager.Instance.GetUnionInfo(new CysaVel.LogicDelegate(GetBaseInfoCallBack), null);
                    CysaVel.UnionManager.Instance.RefreshAllUnionData();
                }
            }
            else if (data.IsCanel == 1)
            {
                isClick = true;
                m_JoinBtnLab.text =LanguageManager.Instance.GetText("team", "join");
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "CancelapplySuccess"));
            }
            
        }
        else
        {
            // On any error, the button goes back to the plain join state.
            isClick = true;
            m_JoinBtnLab.text = LanguageManager.Instance.GetText("team", "join");
        }
    }

    private void GetBaseInfoCallBack(int errorCode,object extraObj,object customObj)
    {
        if(errorCode == 0)
        {
            UnionBaseInfoList data = extraObj as UnionBaseInfoList;
            if(data != null)
            {
                // Stores the union id, member type and name on the current player.
                CysaVel.UserManager.Instance.CurPlayer.UpdateUnionData(data.unionId, (int)data.type,data.unionName);
            }
        }
    }

    public void LookInfoBtnClick()
    {
        CysaVel.UnionManager.Instance.LookUnionInfo(info.UnionId , new CysaVel.LogicDelegate(LookInfoCallBack), null);
    }

    private void LookInfoCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            CysaVel.UnionManager.LookUnionInfoList data = extraObj as CysaVel.UnionManager.LookUnionInfoList;
            UnionInfoBox box = (UIPageManager.Instance.OpenPage("Union/UnionInfoBox",string.Empty,true)) as UnionInfoBox;
            box.InitData(data);
        }
    }

    private void GetApplyCountCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            CysaVel.UnionManager.ApplyCountList data = extraObj as CysaVel.UnionManager.ApplyCountList;
            this.canApplyCount = data.applycount;
            // The cancel path skips the apply count check and is sent even when no applications
            // remain.
            if (isClick == true)
            {
                if (canApplyCount > 0)
                {
                    CysaVel.UnionManager.Instance.SendUnionApply(info.UnionId, 0, new CysaVel.LogicDelegate(JoinApplyCallBack), null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "cannotapply"));
                }
            }
            else
            {
                //取消入会申请
                CysaVel.UnionManager.Instance.SendUnionApply(info.UnionId, 1, new CysaVel.LogicDelegate(JoinApplyCallBack), null);
            }
        }
    }
}
