/*
 * Shows a union member action popup: the member's head icon and power, plus a column of action
 * buttons. DoOpen loads the button captions and reads the "type" option. The caller then passes
 * the member with SetData, which draws the head and picks the buttons for that type. onClickBtn
 * maps a button name to an action: details, private chat, friend request, kick, promote or demote,
 * leader transfer, or a sparring invite. Server replies come back through callbacks that show a
 * tip, notify the caller and close the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;



public class UnionTips : UIPage
{
    public delegate void ChatCallBack();
  
    public UIWidget        m_playerIcon;
    public UILabel         m_name;
    public UILabel         m_powerText;
    public UILabel         m_powerNum;
    public UILabel         m_upAndDownLab;
    public List<UILabel>   m_labelList;
    public List<GameObject> m_btnList;

    public delegate void UpDateList();
    /// <summary>
    /// Invoked after a friend request succeeds, so the caller can refresh its list.
    /// </summary>
    public UpDateList m_updateList;

    /// <summary>
    /// Invoked by ChatCallBackFunc before the popup closes.
    /// </summary>
    public UpDateList m_chatCallBack;

    /// <summary>
    /// Chooses the button set: 0 shows six actions, 1 shows four and 2 shows three. It is parsed
    /// from the "type" open option.
    /// </summary>
    private int m_type;
    private long m_playerId;
    private int m_heroId;
    private int m_playerPower;
    private string m_playerName;
    /// <summary>
    /// This is the ID sent in the friend request; m_playerId is used for everything else.
    /// </summary>
    private long m_commonId;
    private int m_quality;
    private int m_star;
    /// <summary>
    /// Called after a successful kick or post change, so the member list can be refreshed.
    /// </summary>
    private Void_Void m_callbak;
    private UnionMemberInfo.PostType postType;
    private string str1 = string.Empty;
    private string str2 = string.Empty;
    private string str3 = string.Empty;
    private string str4 = string.Empty;
    private string str5 = string.Empty;
    private string str6 = string.Empty;
    private string str10 = string.Empty;
    /// <summary>
    /// Empty until DoOpen fills them. If setBtnText ran earlier, it would hide every button.
    /// </summary>
    private string[] strArr1 = new string[]{};
    private string[] strArr2 = new string[] { };
    private string[] strArr3 = new string[] { };
    private List<FriendApplyInfo> applyList = new List<FriendApplyInfo>();
    public UITable m_table;

    protected override void DoOpen()
    {
        base.DoOpen();
        str1 = LanguageManager.Instance.GetText("union", "playerInfo");
        str2 = LanguageManager.Instance.GetText("union", "chat");
        str3 = LanguageManager.Instance.GetText("union", "applyFriend");
        str4 = LanguageManager.Instance.GetText("union", "kickOut");
        str5 = LanguageManager.Instance.GetText("union", "upPost");
        str6 = LanguageManager.Instance.GetText("union", "giveUnion");
        str10 = LanguageManager.Instance.GetText("Qiecuo", "inviteTitle");
        // The shorter arrays are prefixes of the longest, so each type only removes the trailing
        // actions.
        strArr1 = new string[] { str1, str2, str3, str4, str5, str6 };
        strArr2 = new string[] { str1, str2, str3, str4 };
        strArr3 = new string[] { str1, str2, str3 };
        // The "type" value is read only when options were passed at all; otherwise m_type stays 0
        // and the full button set is used.
        if (m_options.Count != 0)
        {
            m_type = int.Parse(m_options["type"]);
        }
    }

    protected override void DoShow()
    {
        base.DoShow();
        // A popup that was not opened from outside closes itself as soon as it is shown.
        if(!m_isOutOpen) Close();
    }

    /// <summary>
    /// Must be called after DoOpen, because setBtnText depends on m_type and the caption arrays set
    /// there.
    /// </summary>
    public void SetData(long playerId,int heroId,int playerPower,string playerName,long commonId, int quality, int star,UnionMemberInfo.PostType type,Void_Void callback)
    {
        this.m_playerId = playerId;
        this.m_heroId = heroId;
        this.m_playerPower = playerPower;
        this.m_playerName = playerName;
        this.m_commonId = commonId;
        this.m_quality = quality;
        this.m_star = star;
        this.postType = type;
        m_callbak = callback;
        ShowHead(m_heroId);
        setBtnText();
        // Only ordinary members and vice leaders get a promote or demote caption; any other post
        // keeps the prefab text.
        if(postType == UnionMemberInfo.PostType.BANGZHONG)
        {//当职位是帮众的时候显示任命副帮主
            m_upAndDownLab.text = LanguageManager.Instance.GetText("union", "upPost");
        }   
        else if(postType == UnionMemberInfo.PostType.FUBANGZHU)
        {//当职位为副帮主的时候显示卸任副帮主
            m_upAndDownLab.text = LanguageManager.Instance.GetText("union", "downPost");
        }
    }

    public void ShowHead(int heroId) 
    {
        // The old head is cleared before the early return, so a heroId of 0 or less leaves the
        // icon slot empty.
        UITools.CleanParentChlid(m_playerIcon.gameObject);
        if (heroId <= 0) return;
        // The quality and star passed to SetData must already be stored, since the icon is built
        // from those fields.
        HeroIcon player = IconFact.CreateHeroIcon(heroId, 0, this.m_quality, this.m_star);
        player.EnableCollider = false;
        player.ShowInnerStar = true;
        UITools.AddChildAutoDepth(player.gameObject, m_playerIcon);
        player.SetIconScale(0.85f, 0.85f, 0.85f);
        m_name.text = m_playerName;
        m_powerText.text = LanguageManager.Instance.GetText("Friends","playerPower");
        m_powerNum.text = m_playerPower.ToString();
    }
    //根据不同类型设置按钮标签下的文字
    private void setBtnText()
    {
        for (int i = 0; i < m_labelList.Count; i++)
        {
            if (m_labelList[i] != null)
            {
                // A type other than 0, 1 or 2 leaves every button as the prefab set it.
                switch (this.m_type)
                {
                    case 0:
                        SetBtnActiveAndText(strArr1,i);
                        break;
                    case 1:
                        SetBtnActiveAndText(strArr2, i);
                        break;
                    case 2:
                        SetBtnActiveAndText(strArr3, i);
                        break;
                }
            }
        }
        // Slot 6 is the sparring invite. It is switched on separately, so with type 0 and sparring
        // open, seven buttons show.
        if(QieCuoDataManager.Instance.IsOpenQieCuo)
        {
            m_btnList[6].gameObject.SetActive(true);
            m_labelList[6].text = str10;
        }
        SetShowTable();
    }
    /// <summary>
    /// 当显示按钮的list 为2 层的时候 需要修改table的padding
    /// </summary>
    private void SetShowTable()
    {
        // Only active buttons are counted, after the visibility above has been settled.
        int btnNum = 0;
        foreach (Transform t in m_table.GetChildList())
        {
            if (t.gameObject.activeSelf)
                btnNum++;
        }
        // Up to six buttons get a vertical padding of 10; seven or more get 4, so the taller
        // column still fits. For example, six buttons plus sparring gives padding 4.
        int padding = btnNum <= 6 ? 10 : 4;
        m_table.padding.y = padding;
        m_table.gameObject.SetActive(true);
        m_table.Reposition();
    }
    /// <summary>
    /// 设置按钮的状态和标签
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="i"></param>
    private void SetBtnActiveAndText(string[] arr,int i)
    {
        // Button i is shown with caption arr[i] when the array reaches that index, otherwise
        // hidden. For example, type 1 shows buttons 0 to 3.
        if (i < arr.Length)
        {
            m_btnList[i].SetActive(true);
            m_labelList[i].text = arr[i];
        }
        else
        {
            m_btnList[i].SetActive(false);
        }
    }
    //按钮单击
    public void onClickBtn(string name)
    {
        // The button name must be a number; its value is the action index, matching the caption
        // order in DoOpen plus 6 for sparring.
        int index = int.Parse(name);
        string sCel = LanguageManager.Instance.GetText("union", "unioncanel");
        string sConfirm = LanguageManager.Instance.GetText("union", "unionconfirm");
        switch (index)
        {
            case 0:
                onClickTopLeft();
                break;
            case 1:
                SecrectChat();
                break;
            case 2:
                FriendApplyInfo info = new FriendApplyInfo();
                info.playerId = m_commonId;
                info.sendContent = string.Empty;
                applyList.Add(info);
                FriendsManager.Instance().OnSendApply(applyList, RefreshFriendsPage);
                break;
            case 3:
                // A vice leader cannot be kicked from here; the tip is shown and no request is
                // sent.
                if (postType == UnionMemberInfo.PostType.FUBANGZHU)
                {//副帮主不能踢人
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "downfirst"));
                    return;
                }
                string title2 = LanguageManager.Instance.GetText("union", "kickhint");
                string msg2 = string.Format(LanguageManager.Instance.GetText("union", "confirmKickout"), this.m_playerName);
                BoxManager.intance.CreateTextTipWithTitle(sCel, sConfirm, title2, msg2
                    , (confirm) =>
                    {
                        if (!confirm)
                            UnionManager.Instance.KickOutUnion(m_playerId, kickCallBack);
                    }
                    , false);
                break;
            case 4:
                // Post code 2 promotes an ordinary member to vice leader; code 3 demotes a vice
                // leader. Both go through PromotePlayer and return to promoteCallBack.
                if (postType == UnionMemberInfo.PostType.BANGZHONG)
                {//升职让帮主任命副帮主
                    UnionManager.Instance.PromotePlayer(this.m_playerId, 2, promoteCallBack);
                }
                else if (postType == UnionMemberInfo.PostType.FUBANGZHU)
                {//降职让副帮主降为帮众
                    string title = LanguageManager.Instance.GetText("union", "downhint");
                    string msg = string.Format(LanguageManager.Instance.GetText("union", "confirmDownPost"), this.m_playerName);
                    BoxManager.intance.CreateTextTipWithTitle(sCel, sConfirm, title, msg
                        , (confirm) =>
                        {
                            if (!confirm)
                                UnionManager.Instance.PromotePlayer(this.m_playerId, 3, promoteCallBack);
                        }
                        , false);
                }
                break;
            case 5:
                string title1 = LanguageManager.Instance.GetText("union", "givehint");
                string msg1 = string.Format(LanguageManager.Instance.GetText("union", "confirmGivepost"), this.m_playerName);
                BoxManager.intance.CreateTextTipWithTitle(sCel, sConfirm, title1, msg1
                    , (confirm) =>
                    {
                        // Post code 4 transfers the leadership to this member.
                        if (!confirm)
                            UnionManager.Instance.PromotePlayer(this.m_playerId, 4, promoteCallBack);
                    }
                    , false);
                break;
            case 6:
                QieCuoDataManager.Instance.CheckQieCuoPlayer(m_playerId);
                break;
                    
        }

    }
    //打开查看玩家详细信息
    private void onClickTopLeft()
    {
        SendGetPlayerDetailInfoMessage();
    }       
    //发送请求
    void SendGetPlayerDetailInfoMessage()
    {
        CSGetPlayerDetailInfoMessage message = new CSGetPlayerDetailInfoMessage();
        message.playerId = this.m_playerId;
        NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, message, ReceiveGetPlayerDetailInfoMessage);
    }
    //接收返回消息
    void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
    {
        // A failed request opens nothing.
        if (!bSuccess) return;
        SCGetPlayerDetailInfoMessage message = (SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
        //打开详细信息界面
        UIPlayerInfoPage m_box = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage") as UIPlayerInfoPage;
        // The detail page is filled from the server response after it is opened.
        m_box.FreshData(message);
    }

    private void onClickCenterRight(){
        switch(this.m_type){
            case 0:
                TeamManager.Instance.InviteTeam(m_playerId);
                this.Close();
                break;
            case 5:
                TeamManager.Instance.InviteTeam(m_playerId);
                this.Close();
                break;
        }
    }
    private void onClickBottomLeft(){
        switch(this.m_type){
            case 5:
                TeamManager.Instance.InviteTeam(m_playerId);
                this.Close();
                break;
        }
    }
    //添加好友成功刷新申请状态
    public void RefreshFriendsPage(int errorCode,object extraObj,object customObj)
    {
        // Only a success code shows the confirmation and notifies the owner; other codes are
        // ignored here.
        if (errorCode == LogicCommon.SUCCESS_CODE)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "applyOK"));
            if(m_updateList != null)
                m_updateList();
        }
    }
    //任命 降职 回调
    private void promoteCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == LogicCommon.SUCCESS_CODE)
        {
            // The post code echoed in the reply chooses the tip: 2 promoted, 3 demoted, 4
            // leadership transferred. Any other code shows no tip but still closes and notifies.
            UnionManager.Promote promInfo = extraObj as UnionManager.Promote;
            if(promInfo.post == 2)//帮主任命副帮
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "upover"));
            else if(promInfo.post == 3)//帮主解任副帮
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "downover"));
            else if(promInfo.post == 4)//转让帮主
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "giveunion"));
            Close();
            if (m_callbak != null) m_callbak();
        }
    }

    /// <summary>
    /// On success, the owner is notified first; then the tip is shown and the popup closes.
    /// </summary>
    private void kickCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == LogicCommon.SUCCESS_CODE)
        {
            if (m_callbak != null) m_callbak();
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "kickover"));
            Close();
        }
    }

    private void SecrectChat()
    {
        // The popup closes first. The private chat target is then set, so the chat page opened on
        // tab 5 starts with this member.
        Close();
        ChatManager.Instance.ChangePrivateObj(m_playerId, m_playerName);
        UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=5");
    }

    /// <summary>
    /// The callback runs before Close; a null callback still closes the popup.
    /// </summary>
    public void ChatCallBackFunc()
    {
        if (m_chatCallBack != null)
            m_chatCallBack();
        Close();
    }
}
