/*
 * Checks the app and resource versions with the server, sets the display quality, applies any
 * resource update and reloads data before moving to PreBattle. Enter sends CSCheckVersion, and the
 * reply fills m_ret and GameConfig and stores the platform notice path on LoginManager. If no
 * quality level is stored yet, a CSConfigInfo request fetches one; otherwise the stored level is
 * applied, and both routes end in HandleRet. HandleRet either stops at an app-update box or starts
 * a resource or expansion update with ResUpdateDone as its completion. ResUpdateDone's coroutine
 * reinitializes asset bundles and dictionaries and then changes state.
 */
using System.IO;
using AssetLoad;
using CysaVel.UI;
using System.Timers;
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;

namespace  CysaVel
{
    /// <summary>
    /// Holds the parsed CSCheckVersion reply: state comes from programMethod and updateUrl from
    /// resourceUpdateUrl.
    /// </summary>
    public class CheckVersionRet
    {
        public VersionState state;
        public string appVersion;
        public int resVersion;
        public string updateUrl;
    }

    /// <summary>
    /// 检查版本
    /// </summary>
    public class LoginState_CheckVersion:LoginState
    {
        public LoginState_CheckVersion()
        {
            m_stateId = (int)LoginStateEnum.CheckVersion;
        }

        // 进入状态
        public override void Enter()
        {
            base.Enter();

            updateManager = AssetUpdateManager.Instance;
            updateManager.Reset();
            // Marks the loading screen's CheckVersion step, which LoginLoadingTask.Process maps to
            // 60 percent.
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.CheckVersion);
            SendHttpCheckVersion();
        }

        /// 退出状态
        public override void Exit()
        {
            base.Exit();
            Debug.LogWarning("Close Log!");
            // Logging is turned off globally on exit, so any code that checks
            // Debug.logger.logEnabled afterward sees false.
            Debug.logger.logEnabled = false;
        }


        #region 版本检查
     
        // 发送检查版本协议
        private void SendHttpCheckVersion()
        {
            PB.CSCheckVersion pb = new PB.CSCheckVersion();
            pb.platformId = PlatformSDK.Instance.PlatformId;
            PB.GameVersion gameVer = new PB.GameVersion();
            gameVer.appVersion = VersionConfig.appVersion;
            gameVer.resVersion = VersionConfig.resVersion;
            pb.gameVersion = gameVer;
            pb.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            // The request carries the local app and resource versions from VersionConfig plus
            // device info, and the reply decides which route HandleRet takes.
            pb.resourceStep = 0;
            Debug.Log("SendHttpCheckVersion, appversion: " + gameVer.appVersion + ", resVersion: " + gameVer.resVersion);
            // No custom data is passed, so the reply handler works only from the packet and this
            // state's fields.
            NetManager.Instance.SendHttp(PB.OpDefine.CSCheckVersion, pb, OnSendHttpCheckVersion, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpCheckVersion(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                m_ret = new CheckVersionRet();

                // app更新检查
                PB.SCCheckVersion checkVersion = (PB.SCCheckVersion)pack.GetPacketBody(PB.OpDefine.SCCheckVersion);
                // programMethod is stored both as the VersionState in m_ret and as serverAppState.
                // HandleRet checks serverAppState, and any value above 0 leads to the app-update
                // box.
                m_ret.state = (VersionState)checkVersion.programMethod;
                m_ret.appVersion = checkVersion.gameVersion.appVersion;
                m_ret.resVersion = checkVersion.gameVersion.resVersion;
                m_ret.updateUrl = checkVersion.resourceUpdateUrl;

                GameConfig.Instance.serverAppState = checkVersion.programMethod;
                GameConfig.Instance.serverAppUrl = checkVersion.programUpdateUrl;
                // AppVersion now holds the server's app version, which AppVersionChange puts into
                // its message.
                GameConfig.Instance.AppVersion = m_ret.appVersion;

                // res更新检查
                GameConfig.Instance.serverResVersion = m_ret.resVersion;
                GameConfig.Instance.resUrl = checkVersion.resourceUpdateUrl;
                GameConfig.Instance.resMethod = checkVersion.resourceMethod;

                Debug.Log("Server appversion: " + GameConfig.Instance.AppVersion + ", state: " + GameConfig.Instance.serverAppState);
                Debug.Log("server resversion: " + GameConfig.Instance.serverResVersion + ", state: " + GameConfig.Instance.resMethod);
                Debug.Log("server resUrl: " + GameConfig.Instance.resUrl);

                // 平台公告Url保存
                LoginManager.Instance.PlatformNoticUrlPath = checkVersion.platformNoticUrlPath;
                
                // 画质获取逻辑
                if(BaseSetDataManager.Instance.ScreenEffectLv == -1)
                {
                    SendDeviceInfo();
                }
                else
                {
                    EPerfLv perf = PerfMgrFact.Inst().QualityToPerfLv(BaseSetDataManager.Instance.ScreenEffectLv);
                    // A stored level is applied with EPriority.eHand, while a level received from
                    // the server uses EPriority.eServer.
                    PerfMgrFact.Inst().SetPerfLv(perf, EPriority.eHand);
                    HandleRet(m_ret);
                } 
            }
        }

        // 获取画质信息
        private void SendDeviceInfo()
        {
            PB.CSConfigInfo csConfigInfo = new PB.CSConfigInfo();
            csConfigInfo.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            NetManager.Instance.SendHttp(PB.OpDefine.CSConfigInfo, csConfigInfo, OnSendHttpConfigInfo, null, true, true, NetManager.SEND_TYR_COUNT);
            Debug.Log(csConfigInfo.deviceInfo.ToString());
        }

        private void OnSendHttpConfigInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                PB.SCConfigInfo pb = (PB.SCConfigInfo)pack.GetPacketBody(PB.OpDefine.SCConfigInfo);
                // The level is saved first and then read back through ScreenEffectLv, so the
                // applied performance level matches what was stored.
                BaseSetDataManager.Instance.SaveBaseData("Screen_Effect_Lv", pb.qualityLevel);
                EPerfLv perf = PerfMgrFact.Inst().QualityToPerfLv(BaseSetDataManager.Instance.ScreenEffectLv);
                PerfMgrFact.Inst().SetPerfLv(perf, EPriority.eServer);

                // The stored stage is one more than the server's sceenPeopleLevel. For example, a
                // server value of 0 is saved as 1, the same value the failure branch uses.
                BaseSetDataManager.Instance.SaveBaseData("Srceen_PeopleCount_Stage", pb.sceenPeopleLevel + 1);
                BaseSetDataManager.Instance.SaveBaseData("GuoZhan_Fluency_Mode", pb.guozhanFluencyMode);
                BaseSetDataManager.Instance.SaveBaseData("Battle_Show_Effect", pb.battleShowEffect);
                BaseSetDataManager.Instance.SaveBaseData("Simple_Model", pb.simpleModel);
                HandleRet(m_ret);
            }
            else
            {
                //默认画质
                BaseSetDataManager.Instance.SaveBaseData("Screen_Effect_Lv", 1);//最低为低画质
                EPerfLv perf = PerfMgrFact.Inst().QualityToPerfLv(BaseSetDataManager.Instance.ScreenEffectLv);
                PerfMgrFact.Inst().SetPerfLv(perf, EPriority.eHand);

                BaseSetDataManager.Instance.SaveBaseData("Srceen_PeopleCount_Stage", 1);
                BaseSetDataManager.Instance.SaveBaseData("GuoZhan_Fluency_Mode", 0);
                BaseSetDataManager.Instance.SaveBaseData("Battle_Show_Effect", 0);
                BaseSetDataManager.Instance.SaveBaseData("Simple_Model", 1);
                HandleRet(m_ret);
            }
        }
        #endregion

        // 处理检查版本回包
        private void HandleRet(CheckVersionRet ret)
        {
            // A positive serverAppState ends in the app-update box, and no resource update is
            // attempted.
            if (GameConfig.Instance.serverAppState > 0)
            {
                AppVersionChange();
            }
            else
            {
                // With resource updates disabled, ResUpdateDone runs at once and still records the
                // server resource version.
                if (AssetUpdateManager.Instance.EnableResUpdate)
                {
                    // A resMethod of 3 selects AssetExpandUpdateManager, and any other value
                    // starts a silent resource update. Both are given ResUpdateDone to call when
                    // they finish.
                    if (GameConfig.Instance.resMethod != 3)
                    {
                        //资源更新检查
                        Debug.LogWarning("******************************检查资源更新！******************************");
                        isVersionUpdated = true;
                        updateManager.BeginUpdate(ResourceUpdateMethod.SLIENCE_UPDATE, ResUpdateDone);
                    }
                    else
                    {
                        Debug.LogWarning("******************************检查扩展包更新******************************");
                        AssetExpandUpdateManager.Instance.AssetExpand(ResUpdateDone);
                    }
                }
                else
                {
                    ResUpdateDone();
                }
            }
        }

        // 版本更新 不是很强制的，当前资源清单的版本不会改变svn版本，不用清除
        private void AppVersionChange()
        {
            Debug.LogError("******************************服务器有最新的APP版本，需要去更新下载！******************************");
            Debug.Log("APP更新地址：" + GameConfig.Instance.serverAppUrl);

            BoxManager.intance.CreatOneButtonBox(LanguageManager.Instance.GetText("login", "confirm"),
                string.Format(LanguageManager.Instance.GetText("login", "downloadForce"), GameConfig.Instance.AppVersion),
                  LanguageManager.Instance.GetText("login", "downloadResTitle"), (bool isDone) =>
                  {
                     // The isDone argument is ignored. Confirming opens serverAppUrl and quits the
                     // application, so this path never changes login state.
                     Application.OpenURL(GameConfig.Instance.serverAppUrl);
                     Application.Quit();
                  });
      
        }

        // 版本强制更新
        private void OnConfirmBtn()
        {
            // Opens the URL only for VersionState.Force; any other state does nothing.
            if(m_ret.state == VersionState.Force)
            {
                Application.OpenURL(m_ret.updateUrl);
            }
        }

        // 资源更新完成
        private void ResUpdateDone()
        {
            Debug.Log("ResUpdateDone");
            // The local resource version is set to the server's before assets reload, even when no
            // update ran.
            VersionConfig.SetResVersion(GameConfig.Instance.serverResVersion);

            RunCoroutine.Run(PrepareRes());
        }

        //资源更新
        IEnumerator PrepareRes()
        {
            Debug.Log("PrepareRes");
            yield return new WaitForSeconds(0.5f);

            AssetBundleManager.Instance.Initialize();
            // Polls once per frame until AssetBundleManager reports that it is initialized. If it
            // never does, the coroutine never reaches GoNextState.
            while (!AssetBundleManager.Instance.IsInitialized)
            {
                yield return null;
            }

            // DictTextManager is released and then recreated at once through Instance, so it is
            // rebuilt on every pass, unlike the dictionary data.
            DictTextManager.Release();
            DictTextManager textManager = DictTextManager.Instance;
            // Dictionary data and common attributes load only while IsDictDataInited is false. The
            // flag is set right after Init, so later passes through this state skip them.
            if (!DictDataManager.Instance.IsDictDataInited)
            {
                DictDataManager.Release();
                DictDataManager.Instance.Init("Dict/", null);
                DictDataManager.Instance.IsDictDataInited = true;
                DictCommonAttributeManager.Instance.Load(string.Empty, null, true);
            }

            LanguageManager.Release();
            GoNextState();
        }

        // 转到下个状态
        private void GoNextState()
        {
            //预加载战斗场景以及角色
            LoginManager.Instance.ChangeState(LoginStateEnum.PreBattle);
        }

        /// 删除文件夹内的所有文件
        private void DeleteAllFilesInFolder(string strPath)
        {
            // Deletes every subdirectory recursively and then every file directly inside strPath,
            // leaving strPath itself in place. Directory.GetDirectories throws if strPath does not
            // exist.
            if (Directory.GetDirectories(strPath).Length > 0)
            {
                foreach (string s in Directory.GetDirectories(strPath))
                {
                    //删除文件内所有的文件 true为包括子文件在内的所有文件
                    Directory.Delete(s, true);
                }
            }
            if (Directory.GetFiles(strPath).Length > 0)
            {
                foreach (string f in Directory.GetFiles(strPath))
                {
                    //删除文件
                    File.Delete(f);
                }
            }
        }

        private CheckVersionRet m_ret;
        private string m_platformNoticUrlPath; //平台公告资源

        AssetUpdateManager updateManager;
        Timer expandCheckTimer;
        bool isVersionUpdated = false;
    }
}
