/*
 * Acts on one team member chosen from a member cell: promote to leader, kick out, private chat,
 * view details or send a friend request. DoOpen reads the player id and name from the page options
 * before the base open and the label setup, so every handler can use them. Promoting and kicking
 * go through only when the local player leads the team; otherwise a tip pops up and the page stays
 * open. Viewing details sends an HTTP request and opens the player info page with the reply.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UITeamMemberOptionBox : UIPage
    {
        public List<UILabel> m_fixedLabel;
        private long m_playerId;
        private string m_playerName;

        protected override void DoOpen()
        {
            // Parsed before base.DoOpen and Init run; long.Parse throws if the option is not a
            // number.
            m_playerId = long.Parse(GetOptionValue("playerId"));
            m_playerName = GetOptionValue("playerName");
            base.DoOpen();
            Init();
        }

        private void Init()
        {
            // The keys pair with m_fixedLabel by index, so the list must hold at most five labels,
            // in this order.
            string[] labelKeys = new string[] { "tishengLeader", "tichuTeam", "sendmsg", "checkDetail", "addFriend"};
            for(int i = 0; i < m_fixedLabel.Count; ++i)
            {
                m_fixedLabel[i].text = LanguageManager.Instance.GetText("team", labelKeys[i]);
            }
        }

        public void OnUpLeader()
        {
            if(TeamManager.Instance.IsMyselfLeader())
            {
                TeamManager.Instance.ChangeTeamLeader(m_playerId);
                Close();
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
            }
        }

        public void OnKickOut()
        {
            if(TeamManager.Instance.IsMyselfLeader())
            {
                TeamManager.Instance.KickOutTeamMember(m_playerId);
                Close();
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
            }
        }

        public void OnSendMsg()
        {
            // The page closes first, then the private chat target is set before the chat page
            // opens on its private tab.
            Close();
            ChatManager.Instance.ChangePrivateObj(m_playerId, m_playerName);
            UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=" + (int)ChatType.ChatPrivate, true);
        }

        public void OnCheckDetail()
        {
            SendGetPlayerDetailInfoMessage();
        }

        public void OnAddFriend()
        {
            // Sends a one-entry apply list with empty message text; the result comes back through
            // OnAddFriendCallback.
            List<FriendApplyInfo> applyList = new List<FriendApplyInfo>();
            FriendApplyInfo info = new FriendApplyInfo();
            info.playerId = m_playerId;
            info.sendContent = string.Empty;
            applyList.Add(info);
            FriendsManager.Instance().OnSendApply(applyList, OnAddFriendCallback, null);
        }

        private void OnAddFriendCallback(int errorCode, object extraObj, object customObj)
        {
            // Only errorCode 0 shows the sent tip; any other code shows nothing here.
            if(errorCode == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "yishenqing"));
            }
        }
        
        private void SendGetPlayerDetailInfoMessage()
        {
            CSGetPlayerDetailInfoMessage msg = new CSGetPlayerDetailInfoMessage();
            msg.playerId = m_playerId;
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, msg, ReceiveGetPlayerDetailInfoMessage, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // A failed request opens nothing.
            if(!bSuccess)
            {
                return;
            }
            SCGetPlayerDetailInfoMessage msg = (SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
            // The info page opens first and is then given the reply body.
            UIPlayerInfoPage page = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
            page.FreshData(msg);

        }
    }
}
