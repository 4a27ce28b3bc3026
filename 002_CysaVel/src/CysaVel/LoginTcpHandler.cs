/*
 * Runs the TCP login and reacts to its result. LoginTcp sends the session key, player id and
 * server id. OnLoginTcpDone then routes by current stage and scene: at login or role choice it
 * makes a first entry into the world, and in any other stage it puts the player back into the
 * scene or battle they were in. Each successful login ends with a time probe; SerTimeIsExact
 * judges the reply by its round trip and may retry before correcting the server clock. A failed
 * login closes the socket and offers a relogin box.
 */
using System;
using CysaVel.PB;
using Battle;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class LoginTcpHandler
	{
        /// <summary>
        /// Local clock in milliseconds when the last time probe was sent. SerTimeIsExact measures
        /// the round trip against it, so both places must read DateTime.Now.
        /// </summary>
        static long sendTime;
        public LoginTcpHandler()
        {

        }
        /// <summary>
        /// Probe retries left before a slow reply is accepted anyway; it is reset to 3 after each
        /// correction.
        /// </summary>
        private static int sendCount = 3;
        /// <summary>
        /// Sends the login request; the reply is expected under the SCLoginTcp opcode, and no
        /// callback is passed here.
        /// </summary>
        public void LoginTcp()
        {
            CSLoginTcp loginTcp = new CSLoginTcp();
            loginTcp.sessionKey = NetManager.Instance.sessionKey;
            loginTcp.playerId = NetManager.Instance.playerID;
            loginTcp.serverId = NetManager.Instance.serverID;

            //NotShowUiWaitingLink = true 表示用作重连的发送，显示圆圈等待，并不弹层阻挡操作
            MainSocketController.Instance.Send(OpDefine.CSLoginTcp, loginTcp, OpDefine.SCLoginTcp, null, true,false);
        }

        /// <summary>
        /// Handles the login reply: errorCode 0 means success, and any other value goes to
        /// LoginTcpFailed.
        /// </summary>
        public void OnLoginTcpDone(object msg)

        {

            SCLoginTcp scLoginTcp = msg as SCLoginTcp;
            if (scLoginTcp.errorCode == 0)
            {
                switch (StageMgr.Inst().GetCurStageType()) 
                {
                    // The player is still at login or role choice, so this is a first entry into
                    // the world.
                    case EStageType.eStageLogin:
                    case EStageType.eStageChoseRole:
                        {

                            int tarId = SceneManager.Instance.m_tarMmoSceneId;
                            // These three target scene ids go through the dragon-treasure entry
                            // check instead of the normal first MMO entry.
                            if (tarId == 601 || tarId == 602 || tarId == 603)
                            {
                                SceneManager.Instance.RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_LOGIN);
                            }
                            else 
                            {
                                SceneManager.Instance.RequestFirstEnterMmoScene();
                            }

                            break;
                        }

                    // Any later stage is treated as a reconnect, and the player is sent back to
                    // the current scene's battle type.
                    default:
                        {
                            switch (SceneManager.Instance.sceneType)
                            {
                                case SceneType.MMO:
                                    {
                                        // Keeps the current scene as the target so that the
                                        // re-entry requests below use it.
                                        SceneManager.Instance.m_tarMmoSceneId = SceneManager.Instance.GetCurMmoSceneData().sence_id;
                                        switch (SceneManager.Instance.battleType)
                                        {
                                            case DictBattleTypeEnum.MMO:
                                                {
                                                    // Plain MMO: refresh player info, re-enter the room,
                                                    // then drop cached team data before asking for it
                                                    // again.
                                                    TaskManager.Instance().SendHttpGetPlayerInfo();
                                                    SceneManager.Instance.SendCSEnterRoom(SceneManager.Instance.m_tarMmoSceneId);
                                                    TeamManager.Instance.ClearTeamInfo();
                                                    TeamManager.Instance.SendGetTeam();
                                                    break;
                                                }
                                            case DictBattleTypeEnum.CountryBattle:
                                                {
                                                    SceneManager.Instance.Reconnect_CountryBattle();
                                                    break;
                                                }
                                            case DictBattleTypeEnum.RexueBattle:
                                                {
                                                    SceneManager.Instance.Reconnect_BloodBattle();
                                                    break;
                                                }
                                            case DictBattleTypeEnum.TeamFuben:
                                                {
                                                    SceneManager.Instance.Reconnect_TeamFuben();
                                                    break;
                                                }
                                            case DictBattleTypeEnum.WorldBoss:
                                                {
                                                    SceneManager.Instance.Reconnect_WorldBossBattle();
                                                    break;
                                                }
                                            case DictBattleTypeEnum.DragonTreasure:
                                                {
                                                    SceneManager.Instance.RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_RECONNECT);
                                                    break;
                                                }
                                            case DictBattleTypeEnum.QieCuo:
                                                {
                                                    QieCuoDataManager.Instance.SendCSEnterQieCuo();
                                                    break;
                                                }
                                            // Union dungeons reconnect through the same call as
                                            // team dungeons.
                                            case DictBattleTypeEnum.UnionFuben:
                                                {
                                                    SceneManager.Instance.Reconnect_TeamFuben();
                                                    break;
                                                }
                                        }

                                        break;
                                    }
                                // A PVE scene resends nothing here; only the time probe below
                                // follows.
                                case SceneType.PVE:
                                    {
                                        break;
                                    }
                            }
                            break;
                        }
                }
                // Runs after every successful branch to resync the server clock.
                SendNewHertBeat();
            }
            else
            {
                LoginTcpFailed();
            }
        }
        /// <summary>
        /// Stamps the send time, then sends an empty time request with no expected reply opcode
        /// (-1) and no waiting circle.
        /// </summary>
        private static void SendNewHertBeat()
        {
            sendTime = System.DateTime.Now.Ticks / 10000L;
            CSSerTime sendPacket = new CSSerTime();
            //NotShowUiWaitingLink = false 不显示圆圈等待layer。
            MainSocketController.Instance.Send(OpDefine.CSSerTime, sendPacket, -1,null,false,false);

        }
        /// <summary>
        /// Takes the server time from a probe reply and applies it with half the round trip added,
        /// which assumes equal latency in each direction.
        /// </summary>
        public static void SerTimeIsExact(long serTime)
        {
            long SerTimeIsExactSW = (DateTime.UtcNow.Ticks - 621355968000000000) / TimeSpan.TicksPerMillisecond;
            long clientTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            // Round trip in milliseconds, read from the same local clock as sendTime.
            long clientCut = clientTime - sendTime;
            long languge = SerTimeIsExactSW - serTime;
            // Example: with sendCount 3, three replies that each take over 500 ms trigger resends,
            // and the count falls to 2, 1, then 0. The fourth reply is used whatever its delay.
            if (sendCount > 0)
            {
                if (clientCut > 500)
                {
                    SendNewHertBeat();
                    sendCount--;
                }
                else
                {
                    // Example: serTime 1000000 with a 120 ms round trip gives a corrected time of
                    // 1000060.
                    ServerTimerTool.CorrectTime(serTime + clientCut / 2);
                    sendCount = 3;
                }
            }
            else
            {
                ServerTimerTool.CorrectTime(serTime + clientCut / 2);
                sendCount = 3;
            }
        }

        /// <summary>
        /// Closes the socket, then shows a one-button box of localized texts whose button leads to
        /// OnReLogin.
        /// </summary>
        void LoginTcpFailed()
        {
            Debug.LogError("tcp login failed");
            MainSocketController.Instance.Close();
            MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(LanguageManager.Instance.GetText("net", "netReLogin"), LanguageManager.Instance.GetText("net", "netIsNotStable") + LanguageManager.Instance.GetText("net", "tcpLoginError"), LanguageManager.Instance.GetText("common", "notice"), OnReLogin);
        }
        /// <summary>
        /// Restarts the game login whatever the ok flag says.
        /// </summary>
        void OnReLogin(bool ok)
        {
            ReloginTools.GameRelogin();

        }

	}
}
