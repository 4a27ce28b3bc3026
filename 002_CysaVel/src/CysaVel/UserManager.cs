/*
 * Lazily created hub for the current player. It owns one Player object and loads it through
 * InitPlayer. Server sync calls are forwarded to that Player, and then the registered
 * parameterless delegates are fired so UI code can re-read state. Item sync runs in three steps:
 * the three public item flags are cleared, m_player.SyncItemChange runs, and only the callbacks
 * whose flags were set in the meantime are fired before the flags are cleared again. Power, fight
 * power and VIP syncs notify their listeners unconditionally. The class also answers level-table
 * lookups and team-slot unlock checks, and sends the MMO captain change request over the main
 * socket.
 */
using System.Collections.Generic;
using CysaVel.PB;
using ProtoBuf;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace CysaVel
{
    public class UserManager
    {
        private static UserManager m_instance;
        public static UserManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UserManager();
                    // Called once when the instance is first created; the getter does not call it
                    // on later accesses.
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// After Release the next Instance access creates a new manager with a new Player.
        /// Delegates registered on the old instance are not carried over.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {
            
        }

        private void Destory()
        {
            
        }

        /// <summary>
        /// These delegates take no arguments, so listeners must read the changed values back from
        /// UserManager or CurPlayer themselves.
        /// </summary>
        public delegate void EconomyUpdate();
        public delegate void GoodsUpdate();
        public delegate void LevelExpUpdate();
        public delegate void PowerUpdate();
        public delegate void FightPowerUpdate();
        public delegate void VipUpdate();

        private EconomyUpdate m_econmyUpdate;
        private GoodsUpdate m_goodsUpdate;
        private LevelExpUpdate m_levelExpUpdate;
        private PowerUpdate m_powerUpdate;
        private FightPowerUpdate m_fightPowerUpdate;
        private VipUpdate m_vipUpdate;

        /// <summary>
        /// The setters are public so that code running inside a sync can mark which kind of data
        /// changed. DoItemUpdateCallBack reads these three flags and then clears them.
        /// </summary>
        private bool m_econmyUpdateFlag = false;
        public bool EconmyUpdateFlag
        {
            get
            {
                return m_econmyUpdateFlag;
            }
            set
            {
                m_econmyUpdateFlag = value;
            }
        }

        private bool m_goodsUpdateFlag = false;
        public bool GoodsUpdateFlag
        {
            get
            {
                return m_goodsUpdateFlag;
            }
            set
            {
                m_goodsUpdateFlag = value;
            }
        }
        private bool m_levelExpUpdateFlag = false;
        public bool LevelExpUpdateFlag
        {
            get
            {
                return m_levelExpUpdateFlag;
            }
            set
            {
                m_levelExpUpdateFlag = value;
            }
        }
        private bool m_powerUpdateFlag = false;
      
        /// <summary>
        /// This value, and the flags, end times, create time and GM switch below, are plain stored
        /// values. Outside code sets and reads them; this class neither reads nor changes them
        /// itself.
        /// </summary>
        private int m_GetBackFlag = 0;
        public int GetBackFlag
        {
            get
            {
                return m_GetBackFlag;
            }
            set
            {
                m_GetBackFlag = value;
            }
        }
        private int m_RightGetBackFlag = 0;
        public int RightGetBackFlag
        {
            get
            {
                return m_RightGetBackFlag;
            }
            set
            {
                m_RightGetBackFlag = value;
            }
        }
        private int m_DailySignFlag = 0;
        public int DailySignFlag
        {
            get
            {
                return m_DailySignFlag;
            }
            set
            {
                m_DailySignFlag = value;
            }
        }
        private int m_SevenDayFlag = 0;
        public int SevenDayFlag
        {
            get
            {
                return m_SevenDayFlag;
            }
            set
            {
                m_SevenDayFlag = value;
            }
        }
        private long m_luckDrawEndTime;
        public long LuckDrawEndTime
        {
            get
            {
                return m_luckDrawEndTime;
            }
            set
            {
                m_luckDrawEndTime = value;
            }
        }
        private long m_oneRmbBuyEndTime;
        public long OneRmbBuyEndTime
        {
            get
            {
                return m_oneRmbBuyEndTime;
            }
            set
            {
                m_oneRmbBuyEndTime = value;
            }
        }
        private int m_exchangeCodeFalg = 0;
        public int ExchangeCodeFlag
        {
            get
            {
                return m_exchangeCodeFalg;
            }
            set
            {
                m_exchangeCodeFalg = value;
            }
        }
        private long m_createTime;
        public long CreateRoleTime
        {
            get
            {
                return m_createTime;
            }
            set
            {
                m_createTime = value;
            }
        }

        private int m_onHookActivityOpen = 0;
        public int OnHookActivityOpen
        {
            get
            {
                return m_onHookActivityOpen;
            }
            set
            {
                m_onHookActivityOpen = value;
            }
        }

        private bool m_isGm = false;
        public bool IsGm
        {
            get
            {
                return m_isGm;
            }
            set
            {
                m_isGm = value;
            }
        }

        public string GsName
        {
            get;
            set;
        }

        /// <summary>
        /// Created with the manager, so CurPlayer is not null before InitPlayer runs. InitPlayer
        /// reuses this same object, which keeps references held elsewhere pointing at the live
        /// player.
        /// </summary>
        private Player m_player = new Player();

        public void InitPlayer(SCGetPlayerInfo beginGame)
        {
            if (m_player == null)
            {
                m_player = new Player();
            }
            // Base info is loaded first, then economy, goods and the two month-card statuses.
            m_player.InitData(beginGame.playerBaseInfo);
            m_player.InitPlayerEconomy(beginGame.playerEconomy);
            m_player.InitPlayerGoods(beginGame.playerGoods);
            m_player.SyncMouthCall(beginGame.month1Status, beginGame.month2Status);
        }

        /// <summary>
        /// Covers every hero HeroManager holds, not only the heroes on a team.
        /// </summary>
        public void UpdateAllHeroAttr()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            foreach (Hero hero in heros)
            {
                hero.UpdateSumAttribute(true);
            }
        }

        public Player CurPlayer
        {
            get
            {
                return m_player;
            }
        }

        public int CurPlayerLevel
        {
            get
            {
                return CurPlayer.Level;
            }
        }
        public int CurPlayerExp
        {
            get
            {
                return CurPlayer.LevelExp;
            }
        }
        /// <summary>
        /// Returns 0 at or above the table's maximum level. Otherwise it looks up the row for the
        /// next level, so for a level 20 player the value is the levelUpExp stored under level 21.
        /// </summary>
        public int CurPlayerLevelUpNeedExp
        {
            get
            {
                if (CurPlayerLevel >= GetPlayerMaxLevel())
                {
                    return 0;
                }
                return GetLevelUpExp(CurPlayerLevel + 1);
            }
        }

        public Dictionary<int, int> CurPlayerTeam
        {
            get
            {
                return CurPlayer.FubenTeam;
            }
        }

        /// <summary>
        /// An unknown posid is locked, and so is a slot whose required level is above the player's
        /// level. An empty task list unlocks the slot; otherwise finishing any one listed task is
        /// enough. For example, with taskids {5, 7} and only task 7 finished, the result is true.
        /// </summary>
        public bool IsTeamPosIsUnLock(int posid)
        {
            if (!DictDataManager.Instance.dictTeamPos.GetAllTeamPosModel().ContainsKey(posid))
                return false;
            DictTeamPos.Model posModel = DictDataManager.Instance.dictTeamPos.GetAllTeamPosModel()[posid];

            if (posModel.level > CurPlayer.Level)
            {
                return false;
            }
            List<int> idList = posModel.taskids;
            if (idList.Count > 0)
            {
                for (int i=0; i<idList.Count; i++)
                {
                    if (TaskManager.Instance().isTaskFinished(idList[i]))
                    {
                        return true;
                    }
                }
                
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same unlock rules as IsTeamPosIsUnLock, but also shows a pop-up message
        /// explaining why a slot is locked.
        /// </summary>
        public bool IsTeamPosIsUnLockAttention(int posid)
        {
            if (!DictDataManager.Instance.dictTeamPos.GetAllTeamPosModel().ContainsKey(posid))
                return false;
            DictTeamPos.Model posModel = DictDataManager.Instance.dictTeamPos.GetAllTeamPosModel()[posid];

            if (posModel.level > CurPlayer.Level)
            {
                // The localized text is followed directly by the required level number.
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben","needPlayerLv") + posModel.level);
                return false;
            }
            List<int> idList = posModel.taskids;
            if (idList.Count > 0)
            {
                bool bLock = false;
                for (int i = 0; i < idList.Count; i++)
                {
                    if (TaskManager.Instance().isTaskFinished(idList[i]))
                    {
                        return true;
                    }
                }
                if (!bLock)
                {
                    string msgStr = string.Empty;
                    string taskName = string.Empty;
                    string taskTypeStr = string.Empty;

                    // The message names only the first task in the list, even when finishing any
                    // other listed task would also unlock the slot.
                    DictTaskBase.Model taskModel = DictDataManager.Instance.dictTaskBase.GetModel(idList[0]);
                    if (taskModel != null)
                    {
                        taskTypeStr = TaskManager.Instance().GetColoredTypeStr(taskModel.taskType);
                        taskName = taskTypeStr + taskModel.title;
                    }

                    string str = LanguageManager.Instance.GetText("module", "taskLimit");
                    msgStr += string.Format(str, taskName);
                    CysaVel.UI.BoxManager.intance.CreatPopMsgBox(msgStr);
                    return false;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when no player exists, so a missing player looks like an empty balance.
        /// </summary>
        public long GetCurPlayerEconomy(EconomyEnum type)
        {
            if (m_player == null)
                return 0;
            return m_player.GetEconomyValue(type);
        }
        /// <summary>
        /// The comparison is inclusive: holding exactly num counts as sufficient.
        /// </summary>
        public bool CheckCurPlayerEconomySufficient(EconomyEnum type,int num)
        {
            return GetCurPlayerEconomy(type) >= num;
        }
        public long GetItemNum( int classId, int objId)
        {
            if (m_player == null)
                return 0;
            return m_player.GetItemValue( classId, objId); 
        }

        /// <summary>
        /// Returns 0 both above the maximum level and when the table has no row for toLevel, so a 0
        /// result cannot tell those cases apart from a real zero in the table. The three lookups
        /// below follow the same pattern.
        /// </summary>
        public int GetLevelUpExp(int toLevel)
        {
            if (toLevel > GetPlayerMaxLevel())
            {
                return 0;
            }
            DictPlayerLevel.Model levelModel = DictDataManager.Instance.dictPlayerLevel.GetModel(toLevel);
            if (levelModel != null)
            {
                return levelModel.levelUpExp;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Reads the power column from the same player-level row.
        /// </summary>
        public int GetLevelUpMaxPower(int toLevel)
        {
            if (toLevel > GetPlayerMaxLevel())
            {
                return 0;
            }
            DictPlayerLevel.Model levelModel = DictDataManager.Instance.dictPlayerLevel.GetModel(toLevel);
            if (levelModel != null)
            {
                return levelModel.power;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Reads the addPower column from the same player-level row.
        /// </summary>
        public int GetLevelUpAddPower(int toLevel)
        {
            if (toLevel > GetPlayerMaxLevel())
            {
                return 0;
            }
            DictPlayerLevel.Model levelModel = DictDataManager.Instance.dictPlayerLevel.GetModel(toLevel);
            if (levelModel != null)
            {
                return levelModel.addPower;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Reads the goldFingerNum column from the same player-level row.
        /// </summary>
        public int GetGoldFingerStandard(int toLevel)
        {
            if (toLevel > GetPlayerMaxLevel())
            {
                return 0;
            }
            DictPlayerLevel.Model levelModel = DictDataManager.Instance.dictPlayerLevel.GetModel(toLevel);
            if (levelModel != null)
            {
                return levelModel.goldFingerNum;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The upper bound used by all the level lookups above.
        /// </summary>
        public int GetPlayerMaxLevel()
        {
            return DictDataManager.Instance.dictPlayerLevel.GetMaxLevel();
        }

        /// <summary>
        /// The request is sent over the socket rather than HTTP. The caller's callback and data are
        /// kept until the reply arrives.
        /// </summary>
        public void ChangeMMOCaptainId(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendSocketChangeMMOCaptainId(custom); 
        }

        private void SendSocketChangeMMOCaptainId(NetCustom custom)
        {
            CysaVel.PB.CSChangeCaptainHeroId req = new CysaVel.PB.CSChangeCaptainHeroId();
            // The NetCustom is stored under the response opcode before sending, because the socket
            // handler gets no user data and retrieves it by that opcode.
            SocketNetCustomDic.Instance.AddData(OpDefine.SCChangeCaptainHeroId, custom);
            MainSocketController.Instance.Send(OpDefine.CSChangeCaptainHeroId, req,
                        OpDefine.SCChangeCaptainHeroId, OnSendSocketChangeMMOCaptainId);
        }

        private uint OnSendSocketChangeMMOCaptainId(object ipacket, bool success)
        {
            // Takes the stored NetCustom back and removes it, so every reply consumes the entry
            // that was registered when the request was sent.
            NetCustom custom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCChangeCaptainHeroId);
            if (success)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(custom);
            }
            return 0;
        }

        //只是试探性请求
        public void SendChangeCaptainEvt(int heroid, PB.PlayerFightingObj heros,bool haveKey)
        {
            SceneEvent_SceneToLogic_ExchangeHero evt = new SceneEvent_SceneToLogic_ExchangeHero();
            evt.heroID = heroid;
            evt.herodatas = heros;
            evt.isHaveKey = haveKey;
            SceneEventManager.SendEvent(evt);
        }

        /// <summary>
        /// Returns false when either team is null, following TeamInfo.IsTeamSame.
        /// </summary>
        public bool IsSameFubenTeam(Dictionary<int, int> team)
        {
            return TeamInfo.IsTeamSame(team, CurPlayer.FubenTeam);
        }

        /// <summary>
        /// Returns false while the player has no Fuben team dictionary.
        /// </summary>
        public bool IsHeroInTeam(int heroId)
        {
            // FubenTeam is keyed by role type, so this checks the hero id values rather than the
            // role keys.
            return CurPlayer.FubenTeam != null && CurPlayer.FubenTeam.ContainsValue(heroId);
        }

        /// <summary>
        /// Flags are cleared before the sync so that stale flags from earlier code cannot fire
        /// callbacks for changes this sync did not make.
        /// </summary>
        public void SyncItemChange(List<ItemChange> itemsChange)
        {
            ResetItemUpdateFlag();
            if (m_player != null)
            {
                m_player.SyncItemChange(itemsChange);
            }
            DoItemUpdateCallBack();
        }
        /// <summary>
        /// Handles a single change with the same clear, sync and dispatch sequence as the list
        /// overload.
        /// </summary>
        public void SyncItemChange(ItemChange itemChange)
        {
            ResetItemUpdateFlag();
            if (m_player != null)
            {
                m_player.SyncItemChange(itemChange);
            }
            DoItemUpdateCallBack();
        }

        /// <summary>
        /// Listeners are notified even when no player exists, so they must handle an unchanged
        /// state.
        /// </summary>
        public void SyncPlayerPower(InstPlayerPower playerPower)
        {
            if (m_player != null)
            {
                m_player.SyncPlayerPower(playerPower);
            }
            NoticePowerChange();
        }

        public void SyncRideCustume(int rideCustumeId, List<InstRideCustumeInfo> instRideCustumeInfo)
        {
            CurPlayer.SyncRideCustume(rideCustumeId, instRideCustumeInfo);
        }

        /// <summary>
        /// A null input gives an empty list. Every object becomes one Reward in input order, and
        /// hero-class objects are also pushed into HeroManager before their Reward is built.
        /// </summary>
        public List<Reward> SyncSingleObject(List<SingleObject> singleObjects)
        {
            List<Reward> rewards = new List<Reward>();
            if (singleObjects == null)
            {
                return rewards;
            }
            foreach (var item in singleObjects)
            {
                if (item.classId == (int)DictClassEnum.Hero)
                {
                    HeroManager.Instance.UpdateSingleObject(item);
                }
                Reward reward = new Reward(item);
                rewards.Add(reward);
            }
            return rewards;
        }

        /// <summary>
        /// Fight-power listeners fire after the player's hero values are updated, even when no
        /// player exists.
        /// </summary>
        public void SyncHeroFightPower(List<HeroFightPowerValue> heroFightPowerValues)
        {
            if (m_player != null)
            {
                m_player.SyncHeroFightPower(heroFightPowerValues);
            }
            NoticeFightPowerChange();
        }

        /// <summary>
        /// Updates the player's VIP data, then notifies listeners and the platform SDK.
        /// </summary>
        public void SyncVipInfo(SCVipChangeMessage msg)
        {
            if (m_player != null)
            {
                m_player.SyncVipInfo(msg);
            }
            NoticeVipChange();
        }

        /// <summary>
        /// These pairs use delegate +=/-=. Registering the same method twice makes it run twice,
        /// and each unregister call removes one registration.
        /// </summary>
        public void RegisterEconomyUpdate(EconomyUpdate callBack)
        {
            m_econmyUpdate += callBack;
        }
        public void UnRegisterEconomyUpdate(EconomyUpdate callBack)
        {
            m_econmyUpdate -= callBack;
        }
        public void RegisterGoodsUpdate(GoodsUpdate callBack)
        {
            m_goodsUpdate += callBack;
        }
        public void UnRegisterGoodsUpdate(GoodsUpdate callBack)
        {
            m_goodsUpdate -= callBack;
        }
        public void RegisterLevelExpUpdate(LevelExpUpdate callBack)
        {
            m_levelExpUpdate += callBack;
        }
        public void UnRegisterLevelUpExpUpdate(LevelExpUpdate callBack)
        {
            m_levelExpUpdate -= callBack;
        }
        public void RegisterPowerUpdate(PowerUpdate callBack)
        {
            m_powerUpdate += callBack;
        }
        public void UnRegisterPowerUpdate(PowerUpdate callBack)
        {
            m_powerUpdate -= callBack;
        }
        public void RegisterFightPowerUpdate(FightPowerUpdate callBack)
        {
            m_fightPowerUpdate += callBack;
        }
        public void UnRegisterFightPowerUpdate(FightPowerUpdate callBack)
        {
            m_fightPowerUpdate -= callBack;
        }
        public void RegisterVipUpdate(VipUpdate callBack)
        {
            m_vipUpdate += callBack;
        }
        public void UnRegisterVipUpdate(VipUpdate callBack)
        {
            m_vipUpdate -= callBack;
        }

        /// <summary>
        /// Fires economy, goods and level/exp callbacks in that order, each only if its flag is set
        /// and it has listeners. All flags are then cleared, even for kinds that had no listeners.
        /// </summary>
        private void DoItemUpdateCallBack()
        {
            if (m_econmyUpdateFlag && m_econmyUpdate != null)
            {
                m_econmyUpdate();
            }
            
            if (m_goodsUpdateFlag && m_goodsUpdate != null)
            {
                m_goodsUpdate();
            }
            
            if (m_levelExpUpdateFlag && m_levelExpUpdate != null)
            {
                m_levelExpUpdate();
            }
            ResetItemUpdateFlag();
        }
        private void ResetItemUpdateFlag()
        {
            m_econmyUpdateFlag = false;
            m_goodsUpdateFlag = false;
            m_levelExpUpdateFlag = false;
        }
        /// <summary>
        /// Also called from PlayerPowerManager's timer when recovery changes power, not only after
        /// a server sync.
        /// </summary>
        public void NoticePowerChange()
        {
            if(m_powerUpdate != null)
            {
                m_powerUpdate();
            }
        }
        public void NoticeFightPowerChange()
        {
            if (m_fightPowerUpdate != null)
            {
                m_fightPowerUpdate();
            }
        }
        public void NoticeVipChange()
        {
            if(m_vipUpdate != null)
            {
                m_vipUpdate();
            }
            // Runs even when no VIP listener is registered.
            PlatformSDK.Instance.SubmitData_ChangeVipLevel();
        }
    }
}
