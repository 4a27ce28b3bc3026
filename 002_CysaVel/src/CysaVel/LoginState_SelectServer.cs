/*
 * Drives server selection on the login page. Enter sets up the page buttons and requests the
 * server list. The response rebuilds a list of unique servers, a map by global id, a map from
 * display id to every server with that id, and the filtered latest-login list, then may pick a
 * default server. Begin-game checks the chosen server: if unknown it refetches and reselects; if
 * under maintenance it shows a tip and refreshes the list; otherwise it saves the server, points
 * HTTP at it and moves to SelectActor. The server chooser page gets this state to query servers.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// 服务器选择页面
    /// </summary>
    public class LoginState_SelectServer : LoginState
    {
        /// <summary>
        /// Servers with unique global ids, in response order. The default pick scans it from the
        /// end.
        /// </summary>
        private List<Server> m_serverList;

        /// <summary>
        /// Lookup by global id. When ids repeat, only the first server is kept.
        /// </summary>
        private Dictionary<long, Server> m_serverDict = new Dictionary<long, Server>();

        /// <summary>
        /// Display id to servers. Entries are added here even when their global id repeats; for
        /// example, two entries with global id 7 and display id 3 leave one server in m_serverDict
        /// but two in m_serverIdDict[3].
        /// </summary>
        private Dictionary<int, List<Server>> m_serverIdDict = new Dictionary<int, List<Server>>();

        private List<LastestServer> m_lastestServerList;

        /// <summary>
        /// Highest display id among the unique servers.
        /// </summary>
        private int m_maxServerId;

        /// <summary>
        /// Global id of the selected server, or -1 before any selection. Only OnSelectServer sets
        /// it.
        /// </summary>
        private long m_curServerGlobalId = -1;

        public LoginState_SelectServer()
        {
            m_stateId = (int)LoginStateEnum.SelectServer;
        }

        public override void Enter()
        {
            base.Enter();

            // The main server network is initialized again on each entry, before the server list
            // is requested.
            NetManager.Instance.InitMainServerNet();

            UILoginPage loginPage = LoginUIManager.Instance.GetLoginPage();
            loginPage.SetEnterGameBtnState(true);
            loginPage.SetServerState(false);
            
            loginPage.SetNoticeState(LoginManager.Instance.IsShowPlatformNotice);
            loginPage.CreateBgEffect();
            loginPage.SetEnterGameCallBack(OnBeginGame);
            loginPage.SetChangeServerCallBack(OnChangeServer);
            loginPage.SetNoticeCallBack(ShowNotice);
            SendHttpGetServerList();
        }

        public Server GetServer(long globalId)
        {
            if (m_serverDict.ContainsKey(globalId))
            {
                return m_serverDict[globalId];
            }

            return null;
        }

        /// <summary>
        /// Returns a new empty list for unknown ids, never null, so callers can check Count
        /// directly.
        /// </summary>
        public List<Server> GetServersByServerId(int displayServerId)
        {
            if (m_serverIdDict.ContainsKey(displayServerId))
            {
                return m_serverIdDict[displayServerId];
            }
            return new List<Server>();
        }

        /// <summary>
        /// Checks the inclusive range one id at a time. For example, 1 to 10 checks ten ids, and
        /// beginId greater than endId gives false.
        /// </summary>
        public bool IsHaveServer(int beginId, int endId)
        {
            for (int i = beginId; i <= endId; i++)
            {
                List<Server> temp = GetServersByServerId(i);
                if (temp.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public List<LastestServer> LastestServers
        {
            get
            {
                return m_lastestServerList;
            }
        }

        /// <summary>
        /// Returns the currently selected server, which may differ from the latest-login list.
        /// </summary>
        public long GetLastestServerId()
        {
            return m_curServerGlobalId;
        }

        public void SendHttpGetServerList(bool bHandleRet = true)
        {
            CSGetServerInfos msg = new CSGetServerInfos();
            msg.platformId = PlatformSDK.Instance.PlatformId;
            GameVersion gameVersion = new GameVersion();
            gameVersion.appVersion = VersionConfig.appVersion;
            gameVersion.resVersion = VersionConfig.resVersion;
            msg.gameVersion = gameVersion;
            msg.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            msg.accountInfo = LoginAccountInfo.GeneratePBAccountInfo(LoginManager.Instance.LoginAccount);
            // bHandleRet travels as the request's user data and is read back in
            // OnSendHttpGetServerList to decide whether to reselect.
            NetManager.Instance.SendHttp(OpDefine.CSGetServerInfos, msg, OnSendHttpGetServerList, bHandleRet, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void OnSendHttpGetServerList(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                SCGetServerInfos getServerMsg = (SCGetServerInfos)pack.GetPacketBody(OpDefine.SCGetServerInfos);
                // All indexes are replaced on each response, so a refresh drops servers that are
                // no longer listed.
                m_maxServerId = 0;
                m_serverList = new List<Server>();
                m_serverDict = new Dictionary<long, Server>();
                m_serverIdDict = new Dictionary<int, List<Server>>();
                for (int i = 0; i < getServerMsg.serverInfos.Count; i++)
                {
                    Server server = new Server();
                    server.InitData(getServerMsg.serverInfos[i]);
                    // Only the first entry with a given global id goes into the list and map, and
                    // the max display id counts only those entries.
                    if (!m_serverDict.ContainsKey(server.GlobalId))
                    {
                        m_serverList.Add(server);
                        m_serverDict.Add(server.GlobalId, server);

                        if (server.DisplayServerId > m_maxServerId)
                        {
                            m_maxServerId = server.DisplayServerId;
                        }
                    }

                    if (!m_serverIdDict.ContainsKey(server.DisplayServerId))
                    {
                        List<Server> servers = new List<Server>();
                        servers.Add(server);
                        m_serverIdDict.Add(server.DisplayServerId, servers);
                    }
                    else
                    {
                        List<Server> temp = m_serverIdDict[server.DisplayServerId];
                        temp.Add(server);
                    }
                }
                
                // Latest-login entries are kept only if their server is in the list. Unknown ids
                // are logged and dropped.
                m_lastestServerList = new List<LastestServer>();
                for (int i = 0; i < getServerMsg.lastestLoginServers.Count; i++)
                {
                    long globalId = getServerMsg.lastestLoginServers[i].globalId;
                    if (GetServer(globalId) != null)
                    {
                        LastestServer lserver = new LastestServer();
                        lserver.InitData(getServerMsg.lastestLoginServers[i]);
                        m_lastestServerList.Add(lserver);
                    }
                    else
                    {
                        LogFact.Inst().LogError("Lastest Login Server Id Is Not Find In Servers: " + globalId);
                    }
                }

                // True reselects a default server; false only refreshes the data.
                bool bHandleRet = (bool)pack.userCustomData;
                if (bHandleRet)
                {
                    HandleRet();
                }
            }
        }

        /// <summary>
        /// Picks a default server and shows it, replacing any earlier selection.
        /// </summary>
        private void HandleRet()
        {
            //选取合适的服务器id
            long serverGlobalId = SelectDefaultServer();

            OnSelectServer(serverGlobalId);
        }

        /// <summary>
        /// Tries the last latest-login entry first, then the last recommended server in list order,
        /// then the last server, and finally -1. For example, with no latest entries and servers [A
        /// normal, B recommended, C normal], B is chosen.
        /// </summary>
        private long SelectDefaultServer()
        {
            if (m_lastestServerList.Count > 0)
            {
                return m_lastestServerList[m_lastestServerList.Count - 1].ServerGlobalId;
            }
            else
            {
                for (int i = m_serverList.Count - 1; i >= 0; i--)
                {
                    if (m_serverList[i].State == Server.ServerState.SERVER_STATE_RECOMMEND)
                    {
                        return m_serverList[i].GlobalId;
                    }
                }

                if (m_serverList.Count > 0)
                {
                    return m_serverList[m_serverList.Count - 1].GlobalId;
                }
            }

            // Reached only when the list is empty. OnSelectServer then passes a null server to the
            // page.
            return -1;
        }

        public int GetMaxServerId()
        {
            return m_maxServerId;
        }

        private void ShowNotice()
        {
            LoginUIManager.Instance.ShowPlatformNotice(null);
        }

        /// <summary>
        /// Runs when the enter-game button is pressed, using the stored selection.
        /// </summary>
        private void OnBeginGame()
        {
            Server curServer = GetServer(m_curServerGlobalId);
            if (curServer == null)
            {
                // An unknown selection triggers a list refresh with reselection instead of
                // entering.
                SendHttpGetServerList(true);
                return;
            }

            if (curServer.State == Server.ServerState.SERVER_STATE_MAINTAIN)
            {
                string btnText = LanguageManager.Instance.GetText_Common("OK");
                string title = LanguageManager.Instance.GetText("login","serverMaintainTitle");
                string content = LanguageManager.Instance.GetText("login", "serverLimitEnter");
                BoxManager.intance.CreateOneBtnTipBox(btnText, title, content, NGUIText.Alignment.Center);
                // During maintenance the list is refreshed without reselecting, so the player
                // stays on the same server and can retry.
                SendHttpGetServerList(false);
                return;
            }

            LoginManager.Instance.SaveServerInfo(curServer);
            NetManager.Instance.serverID = curServer.ServerId;
            // The server IP is passed for both HTTP parameters before moving to character
            // selection.
            NetManager.Instance.InitHttp(curServer.ServerIp, curServer.ServerIp);
            LoginManager.Instance.ChangeState(LoginStateEnum.SelectActor);            
        }

        private void OnChangeServer()
        {
            // Opens the chooser page and gives it this state, so the page can read servers and
            // call OnSelectServer.
            UILoginChoseServer choseServerPage = (UILoginChoseServer)UIPageManager.Instance.OpenPage("Login/UILoginChoseServer", string.Empty);
            choseServerPage.InitPage(this);
        }

        /// <summary>
        /// Updates the page before storing the id. An unknown id shows a null server but is still
        /// stored, and OnBeginGame later refetches.
        /// </summary>
        public void OnSelectServer(long serverGlobalId)
        {
           
            Server serverInfo = GetServer(serverGlobalId);
            UILoginPage loginPage = LoginUIManager.Instance.GetLoginPage();
            loginPage.SetServer(serverInfo);
            loginPage.SetServerState(true);
            m_curServerGlobalId = serverGlobalId;
        }
    }
}
