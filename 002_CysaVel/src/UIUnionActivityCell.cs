/*
 * One row of the union activity list. Init, called by the list page, fills six labels and a
 * picture from the activity entry and keeps its id, type, copy id, open flag and time window.
 * OnClickDes asks UnionManager for details, and OpenDes shows them in UIUnionActivityDesPage with
 * this row's type and time texts. OnClickJoin checks the open flag and the server time window, and
 * for team activities it opens the team page set up for this activity.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
public class UIUnionActivityCell : MonoBehaviour {

    public UISprite m_pic;
    /// <summary>
    /// Needs at least six labels, in this order: name, type, time, short description, bonus, and
    /// join text.
    /// </summary>
    public List<UILabel> m_label;

    //新增变量
    int m_activityId;
    int m_activityType;
    int m_copyId;
    bool m_isOpen;
    long m_startTime;
    long m_endTime;   

    public void Init(UIScrollView scroll,UnionManager.UnionActivityInfo info) {
        // Drags on the row go to the given scroll view.
        gameObject.AddComponent<UIDragScrollView>().scrollView = scroll;
        m_activityId = info.activityId;
        m_activityType = info.activityType;
        m_copyId = info.copyId;
        // Ids 1–3 and types 0–2 set text; any other value leaves that label and the picture as
        // they were.
        switch(m_activityId) {
            case 1:
                m_label[0].text = LanguageManager.Instance.GetText("union", "defend");
                m_pic.spriteName = "banghui_img_longquan";
                break;
            case 2:
                m_label[0].text = LanguageManager.Instance.GetText("union", "tiangang");
                m_pic.spriteName = "banghui_img_tiangang";
                break;
            case 3:
                m_label[0].text = LanguageManager.Instance.GetText("union", "disha");
                m_pic.spriteName = "banghui_img_disha";
                break;
        }
        switch (info.activityType) {
            case 0:
                m_label[1].text = LanguageManager.Instance.GetText("union", "teamTask");
                break;
            case 1:
                m_label[1].text = LanguageManager.Instance.GetText("union", "oneTask");
                break;
            case 2:
                m_label[1].text = LanguageManager.Instance.GetText("union", "allTask");
                break;
        }
        m_label[2].text = info.activityTime;
        m_label[3].text = info.smallDes;
        // The bonus value is inserted into the localized format string.
        m_label[4].text = string.Format(LanguageManager.Instance.GetText("union", "activityAdd"),info.add);
        m_label[5].text = LanguageManager.Instance.GetText("union", "canjia");
        m_isOpen = info.isOpen;
        m_startTime = info.startTime;
        m_endTime = info.endTime;
    }

    public void OnClickDes() {
        UnionManager.Instance.OpenActivityDes(m_activityId, OpenDes);
    }

    /// <summary>
    /// Passes the already localized type and time label texts, so Init must have run first.
    /// </summary>
    public void OpenDes(int errorCode, object extraObj, object customObj) {
        if (errorCode == 0) {
            UnionManager.UnionActivityDes act = extraObj as UnionManager.UnionActivityDes;
            UIUnionActivityDesPage des = UIPageManager.Instance.OpenPage("Union/UIUnionActivityDesPage",string.Empty) as UIUnionActivityDesPage;           
            des.Init(m_activityId,act,m_label[1].text,m_label[2].text);
        }
    }
    
    public void OnClickJoin() {
        if(m_isOpen) {
            // The window is inclusive: a time equal to the start or end counts as running. The
            // stored start and end must use the same clock as ServerUtcNow.
            long currenntTime = ServerTimerTool.ServerUtcNow;
            if(currenntTime < m_startTime) {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "notStart"));
            } else if(currenntTime > m_endTime) {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "hadEnd"));
            } else {
                switch (m_activityType) {
                    case 0:
                        // Only type 0 acts here, and only once the team module is unlocked.
                        if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM)) {//检查功能是否解锁
                            // 在队伍里而且是队长
                            if (TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader()) {
                                // A leader, or a player with no team, gets purpose and copy
                                // options, where purpose is the activity id plus 5; e.g. activity
                                // 2 gives "&purpose=7&copyId=" followed by the copy id. A member
                                // who is not the leader gets the team page with no options.
                                UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Concat(new object[] { "&purpose=", m_activityId + 5, "&copyId=", m_copyId }));
                            } else if (TeamManager.Instance.IsInTeam) { // 在队伍里但是不是队长
                                UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty);
                            } else { // 不在队伍里
                                UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Concat(new object[] { "&purpose=", m_activityId + 5, "&copyId=", m_copyId }));
                            }
                        }
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                }
            }
        } else {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "notOpen"));
        }
    }

    /// <summary>
    /// Opens the activity popup with the list from extraObj and the constant 1. Like OpenDes, it
    /// acts only on a zero error code.
    /// </summary>
    public void OpenJoin(int errorCode, object extraObj, object customObj) {
        if (errorCode == 0) {
            List<UnionManager.UnionOneActivityInfo> gList = extraObj as List<UnionManager.UnionOneActivityInfo>;
            UIUnionActivityPopPage Join = UIPageManager.Instance.OpenPage("Union/UIUnionActivityPopPage",string.Empty)as UIUnionActivityPopPage;
            Join.Init(m_activityId, gList, 1);
        }
    }
}
