/*
 * Asks the server for the account's characters on entry. The response is either the character list
 * or, when that body is absent, a queue message that shows the queue page. If characters exist,
 * the first one is picked and the flow goes straight to GameLogin. With none, the select page
 * opens: its confirm builds a new character choice and goes to GameLogin, and its back button
 * returns to server selection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 选择角色页面
    /// </summary>
    public class LoginState_SelectActor : LoginState
    {
        /// <summary>
        /// Rebuilt from each pre-begin response. It holds the account's existing characters in
        /// server order.
        /// </summary>
        public List<PreEnterPlayerInfo> m_playerInfos;

        public LoginState_SelectActor()
        {
            m_stateId = (int)LoginStateEnum.SelectActor;
        }

        public override void Enter()
        {
            base.Enter();
            SendHttpPreBeginGame();
        }

        #region http SendHttpPreBeginGame--------------------------------------------------------

        private void SendHttpPreBeginGame()
        {
            // Carries account, device and platform id, and the response is handled in
            // OnSendHttpPreBeginGame.
            PB.CSPreBeginGame beginGameMsg = new PB.CSPreBeginGame();//发送过来的HTTP数据
            beginGameMsg.accountInfo = LoginAccountInfo.GeneratePBAccountInfo(LoginManager.Instance.LoginAccount);
            beginGameMsg.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            beginGameMsg.platformId = PlatformSDK.Instance.PlatformId;
            NetManager.Instance.SendHttp(PB.OpDefine.CSPreBeginGame, beginGameMsg, OnSendHttpPreBeginGame, null, true, true, NetManager.SEND_TYR_COUNT);
    
        }

        private void OnSendHttpPreBeginGame(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                // A null SCPreBeginGame body is taken to mean the server queued the login, so the
                // same packet is read again as a QueueUpMessage.
                PB.SCPreBeginGame beginGameMsg = (PB.SCPreBeginGame)pack.GetPacketBody(PB.OpDefine.SCPreBeginGame);

               
                if (beginGameMsg!=null)
                {
                    OnPreBeginGame(beginGameMsg);
                }
                else
                {
                   PB.QueueUpMessage sortLoginMsg = (PB.QueueUpMessage)pack.GetPacketBody(PB.OpDefine.QueueUpMessage);
                   OnSortLogin(sortLoginMsg);
                }
               
            }
        }

        #endregion

        private void OnPreBeginGame(PB.SCPreBeginGame msg)
        {
            // Removes any queue page shown by an earlier response, now that the character list has
            // arrived.
            LoginUIManager.Instance.RemoveLoginSortPage();
            m_playerInfos = new List<PreEnterPlayerInfo>();
            foreach (PB.PreEnterPlayerInfo playerInfo in msg.players)
            {
                PreEnterPlayerInfo info = new PreEnterPlayerInfo();
                info.InitData(playerInfo);
                m_playerInfos.Add(info);
            }
            // No characters means a new account, so the select page is opened to create one.
            if (m_playerInfos.Count <= 0)
            {
                OpenSelectActorPage();
            }
            else
            {
                // Existing characters mark the account as not new, and skip the select page
                // entirely.
                LoginManager.Instance.IsCreateNewAccount = false;
                DirectEnterGame();
            }
        }

        //排队登录
        private void OnSortLogin(PB.QueueUpMessage msg)
        {
            // Wraps the queue message and shows it on the queue page. This state sends no new
            // request here.
            SortLoginInfo data = new SortLoginInfo();
            data.InitData(msg);
            LoginUIManager.Instance.CreateLoginSortPage(data);
        }

        private void OpenSelectActorPage()
        {
            // OnEnterGame handles the confirm button and OnSelectActorBack handles the back
            // button.
            LoginUIManager.Instance.CreateSelectActor(OnEnterGame, OnSelectActorBack);
        }

        /// <summary>
        /// Goes back to the login stage with SelectServer as the default state.
        /// </summary>
        private void OnSelectActorBack()
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageLogin);
            LoginManager.Instance.SetDefaultState(LoginStateEnum.SelectServer);
        }

        /// <summary>
        /// The new choice holds only a nickname and hero id. GameLogin treats its player id of 0 as
        /// a create-role login.
        /// </summary>
        private void OnEnterGame(int heroId, string nickName)
        {
            PreEnterPlayerInfo preActor = new PreEnterPlayerInfo();
            preActor.Nickname = nickName;
            preActor.HeroId = heroId;
            LoginManager.Instance.PreEnterPlayer = preActor;
            LoginManager.Instance.ChangeState(LoginStateEnum.GameLogin);
        }

        private void DirectEnterGame()
        {
            // Called only when the list is non-empty, so index 0 exists. The first character is
            // always the one used.
            PreEnterPlayerInfo playerInfo = m_playerInfos[0];
            if (playerInfo != null)
            {
                LoginManager.Instance.PreEnterPlayer = playerInfo;
                LoginManager.Instance.ChangeState(LoginStateEnum.GameLogin);
            }
            else
            {
                LogFact.Inst().LogError("SCPreBeginGame PlayerId Error!");
            }
        }
    }
}
