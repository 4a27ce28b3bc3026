/*
 * Keeps the team invitations the client has received, each stamped with the game time it arrived.
 * OnReceiveInvite takes an SCTeamInvitation packet, stores its invitation and raises
 * SEvt_GotInvitation. Reading Invitations first drops entries older than 900 seconds, so stale
 * entries leave the list only when it is read. Release drops the lazily created singleton, so the
 * next Inst call starts with an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel{
    public class TeamFubenInviteMgr {

        #region singleton
        private static TeamFubenInviteMgr s_instance = null;

        public TeamFubenInviteMgr()
        { }
        public static TeamFubenInviteMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new TeamFubenInviteMgr();
                }
                return s_instance;
            }
        }

        public static void Release()
        {
            if (s_instance != null)
            {
                s_instance = null;
            }
        }
        #endregion

        private List<InvitationItem> m_invitations = new List<InvitationItem>();
        public List<InvitationItem> Invitations
        {
            get{

                float time = Time.time;
                // Walks backwards so RemoveAt does not shift the entries that are still to be
                // checked.
                for( int i = m_invitations.Count - 1 ; i >= 0 ; i-- )
                {
                    // Time.time counts seconds since startup. An invite received at 100 is kept on
                    // a read at exactly 1000 (900 is not over 900) and dropped on a read at
                    // 1000.5.
                    if( time - m_invitations[i].receiveTime > 900 )
                    {
                        m_invitations.RemoveAt( i );
                    }
                }
                return m_invitations; 
            }
        }

        public void ClearInvitations()
        {
            m_invitations.Clear();
        }

        public void OnReceiveInvite(object ipacket)
        {
            SCTeamInvitation msg = (ipacket as SCTeamInvitation);

            InvitationItem invitItem = new InvitationItem();
            invitItem.invit = msg.invitation;
            invitItem.receiveTime = Time.time;
            m_invitations.Add( invitItem );

            SEvt_GotInvitation eEvent = new SEvt_GotInvitation(); 
            SceneEventManager.SendEvent( eEvent );//发送事件
        }

    }

    public class InvitationItem
    {
        public CysaVel.PB.TeamInvitation invit;//团队邀请
        public float receiveTime;//获得（接收）时间
    }

}
