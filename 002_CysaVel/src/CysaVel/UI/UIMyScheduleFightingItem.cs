/*
 * Shows one fight row of the championship schedule and moves it through countdown, line-up, battle
 * and reward stages by server time. Init with fight info fills in names, levels and hero icons,
 * sets the current stage and queues every stage not yet over. After Start, each Update re-derives
 * the stage, refreshes the countdown and, once the stage reaches the queue head, dequeues that
 * entry and hands it to the caller's callback. The public stage methods then set the status
 * marker, the mark-area prefab and the result boxes; GetReward waits for ShowResult unless it was
 * the only stage left.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using System.Linq;

namespace CysaVel.UI
{
    /// <summary>
    /// 赛程的战斗item类
    /// </summary>
    public class UIMyScheduleFightingItem : MonoBehaviour
    {
        private const int m_iNormalBattlePlayers = 1; //6v6这种pk类型代表的英雄数
        private const int m_iOutBattlePlayers = 2; //13v13这种pk类型代表的英雄数
        /// <summary>
        /// fightType values at or above this use the larger slot count; e.g. fightType 9 gives 2
        /// icon slots per side, and fightType 3 gives 1.
        /// </summary>
        private const int m_iNormalBattleNumber = 8;

        public UILabel m_lbGameName;         //左右闪电的中间文本,根据pk类型显示
        public GameObject m_objStatusReady;  //游戏状态为准备
        public GameObject m_objStatusBattle; //游戏状态为战斗中
        public GameObject m_objStatusEnd;    //游戏状态为结束

        public UILabel m_lbTimeCountdown;     //距游戏开始倒计时
        public UILabel m_lbTimeGameLength;    //游戏时长
        public GameObject m_objVictoryBox;    //赢得的宝箱
        public GameObject m_objFailureBox;    //失败的宝箱,会有个失声痛哭的表情

        public UIGrid m_gridLeft;             //左侧方格
        public UILabel m_lbLeftPlayerName;    //左侧玩家名
        public UILabel m_lbLeftPlayerLevel;   //左侧玩家等级

        public UIGrid m_gridRight;            //右侧方格
        public UILabel m_lbRightPlayerName;   //右侧玩家名
        public UILabel m_lbRightPlayerLevel;  //右侧玩家等级
        public GameObject m_objReadyPrefab;  //准备Prefab
        public GameObject m_objBtnPlaybackPrefab;   //回放Prefab

        public GameObject m_objMark;

        public OneFightInfo m_fightInfo;

        /// <summary>
        /// Stages still to be announced to StageCallback, in time order; filled by SetExcuteStages
        /// and drained by DoThingByTime one entry per call.
        /// </summary>
        Queue<MyScheduleStage> m_queue = new Queue<MyScheduleStage>();

        /// <summary>
        /// Stage derived from server time by JudgeStage on each Update; it stays GetReward until
        /// JudgeStage first sees fight times.
        /// </summary>
        private MyScheduleStage m_currStage = MyScheduleStage.GetReward;

        /// <summary>
        /// Receives each dequeued stage together with this item.
        /// </summary>
        Action<MyScheduleStage, UIMyScheduleFightingItem> StageCallback;

        private Transform m_transMark;
        /// <summary>
        /// Set in Start, so Update does no stage work before Unity has run Start.
        /// </summary>
        private bool isInitFinish;
        private long m_selfId;
        /// <summary>
        /// Zero until DynamicUI sees an enemy player; the enemy team button does nothing while it
        /// is zero.
        /// </summary>
        private long m_enemyId;

        private long m_oneFightUid;

        private List<HeroIcon> m_leftHeroList = new List<HeroIcon>();
        private List<HeroIcon> m_rightHeroList = new List<HeroIcon>();
        /// <summary>
        /// Gate for the GetReward stage: DoStage skips dispatch while this is false. Set by Init
        /// when GetReward is the only queued stage, or by ShowResult.
        /// </summary>
        private bool m_isGetResultFromServer;

        public int ItemType;
        #region 按钮回调
        public void OnBtnGetReward()
        {
            // The fight type selects which reward is requested; on reply QueryGetReward opens the
            // boxes and shows the rewards.
            ChampionsManager.Instance.GetRewardReq((int)m_fightInfo.fightType, QueryGetReward, null, true);
        }

        public void OnBtnPlayback()
        {
            ChampionsManager.Instance.RequestChampionsPlayback(m_oneFightUid, null, null);
        }

        public void OnBtnViewTeamSelf()
        {
            // Shows the current player's team for this fight type, using the logged-in player's id
            // rather than the self id read from the fight info.
            UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck(
                UserManager.Instance.CurPlayer.Uid, (int)m_fightInfo.fightType, 0);
        }

        public void OnBtnViewTeamEnemy()
        {
            if (m_enemyId != 0)
            {
                 UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck(
                    m_enemyId, (int)m_fightInfo.fightType, 0);
            }
        }
        #endregion

        #region 静态数据

        private void StaticUI()
        {
            // Both mark-area prefabs are hidden by zero scale rather than deactivation;
            // CreateMarkObj restores scale one when it places either of them.
            m_objReadyPrefab.transform.localScale = Vector3.zero;

            m_objBtnPlaybackPrefab.transform.localScale = Vector3.zero;
            m_objVictoryBox.SetActive(false);
            m_objFailureBox.SetActive(false);
        }

        #region 动态数据
        private void DynamicUI()
        {
            m_oneFightUid = m_fightInfo.oneFightUid;
            // Null when no fight-name entry matches the fight type.
            m_lbGameName.text = GetLbGameName();

            #region 左方
            // A missing player leaves name and level blank; the level text is a localized format
            // filled with the level.
            m_lbLeftPlayerName.text = m_fightInfo.selfPlayerInfo == null ? string.Empty : m_fightInfo.selfPlayerInfo.nickName;
            m_lbLeftPlayerLevel.text = m_fightInfo.selfPlayerInfo == null ? string.Empty : string.Format(LanguageManager.Instance.GetText("zhengba", "level"), m_fightInfo.selfPlayerInfo.level);
            #endregion
            #region 右方
            m_lbRightPlayerName.text = m_fightInfo.enemyPlayerInfo == null ? string.Empty : m_fightInfo.enemyPlayerInfo.nickName;
            m_lbRightPlayerLevel.text = m_fightInfo.enemyPlayerInfo == null ? string.Empty : string.Format(LanguageManager.Instance.GetText("zhengba", "level"), m_fightInfo.enemyPlayerInfo.level);
            #endregion
            #region 创建英雄Icon
            // Player ids are recorded only when that side exists, so a fight with no enemy keeps
            // m_enemyId at zero.
            if (m_fightInfo.selfPlayerInfo != null)
            {
                CreateIcons((int)m_fightInfo.fightType, m_fightInfo.selfPlayerInfo.heros, m_leftHeroList, m_gridLeft);
                m_selfId = m_fightInfo.selfPlayerInfo.playerId;               
            }
            if (m_fightInfo.enemyPlayerInfo != null)
            {
                CreateIcons((int)m_fightInfo.fightType, m_fightInfo.enemyPlayerInfo.heros, m_rightHeroList, m_gridRight);
                m_enemyId = m_fightInfo.enemyPlayerInfo.playerId; 
            }
            #endregion
        }

        private void CreateIcons(int gameType, List<InstPlayerHero> heros, List<HeroIcon> iconList, UIGrid grid)
        {
            GameObject go = grid.gameObject;
            int slotCount = (int)m_fightInfo.fightType >= m_iNormalBattleNumber ? m_iOutBattlePlayers : m_iNormalBattlePlayers; //判断当前是6v6还是13v13，确定空背景的个数
            // Only the list is reset here; callers that rebuild, such as UpdateSelfHeros and
            // UpdateEnemyHeros, clear the grid's children first.
            iconList.Clear();

            #region 创建英雄
            // With no hero list, only empty slots are shown. A list at least slotCount long is shown in
            // full, with no truncation.
            if (heros == null)
            {
                for (int index = 0; index != slotCount; ++index)
                {
                    iconList.Add(CreateEmptyHeroIcon(go));
                }
            }
            else if (heros.Count < slotCount)
            {
                // E.g. 2 slots and 1 hero: one hero icon followed by one empty slot, so real
                // heroes always come first.
                for (int index = 0; index != heros.Count; ++index)
                {
                    iconList.Add(CreateHeroIcon(heros[index], go));
                }
                int emptyNum = slotCount - heros.Count;
                for (int index = 0; index != emptyNum; ++index)
                {
                    iconList.Add(CreateEmptyHeroIcon(go));
                }
            }
            else
            {
                for (int index = 0; index != heros.Count; ++index)
                {
                    iconList.Add(CreateHeroIcon(heros[index], go));
                }
            }
            #endregion

            // Asks the grid to lay out the added icons.
            grid.repositionNow = true;
        }

        /// <summary>
        ///  创建英雄头像
        /// </summary>
        /// <returns></returns>
        private HeroIcon CreateHeroIcon(Hero hero, GameObject p)
        {
            // Same setup as the InstPlayerHero overload, for a hero already built, as used for the
            // line-up's first hero in Init.
            HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
            icon.ShowBoss = false;
            icon.ShowInnerStar = true;
            icon.ShowLevel = true;
            UIWidget selfWidget = p.GetComponent<UIWidget>();
            UITools.AddChildAutoDepth(icon.gameObject, selfWidget);
            icon.SetIconScale(0.8f, 0.8f, 0.8f);

            return icon;
        }

        HeroIcon CreateHeroIcon(InstPlayerHero instPlayerHero, GameObject p)
        {
            // Builds a Hero from the server's hero record so the shared icon factory can draw it.
            Hero hero = new Hero();
            hero.InitData(instPlayerHero);
            HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
            icon.ShowBoss = false;
            icon.ShowInnerStar = true;
            icon.ShowLevel = true;
            UIWidget selfWidget = p.GetComponent<UIWidget>();
            // The icon is parented under the grid's widget and shown at 0.8 scale.
            UITools.AddChildAutoDepth(icon.gameObject, selfWidget);
            icon.SetIconScale(0.8f, 0.8f, 0.8f);

            return icon;
        }

        /// <summary>
        ///  创建无英雄头像
        /// </summary>
        HeroIcon CreateEmptyHeroIcon(GameObject p)
        {
            // An icon for a default hero is built only for its frame; hiding the portrait leaves
            // an empty slot. Scale is set on the transform directly to match the 0.8 of real
            // icons.
            HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), null);
            icon.m_icon.gameObject.SetActive(false);
            UIWidget selfWidget = p.GetComponent<UIWidget>();
            UITools.AddChildAutoDepth(icon.gameObject, selfWidget);
            icon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            return icon;
        }

        private string GetLbGameName()
        {
            string lbGameName = null;

            // Linear search over the fight-name table; the first entry with this fight type wins,
            // and no match returns null.
            foreach (var v in DictDataManager.Instance.dictFightName.Dict.Values)
            {
                if ((int)m_fightInfo.fightType == v.iFightType)
                {
                    lbGameName = v.strGameName;
                    break;
                }
            }

            return lbGameName;
        }

        private void ShowGameResultUI(bool isSelfWin, bool isEnemyWin)
        {
            // Only the first icon on each side gets the win or loss mark, and only if that side
            // has icons.
            if (m_leftHeroList != null && m_leftHeroList.Count != 0)
                m_leftHeroList[0].ShowWinOrFail(0, isSelfWin);

            // Exactly one box shows: the victory box when the player won, the failure box
            // otherwise, whatever the enemy flag says.
            m_objVictoryBox.SetActive(isSelfWin);
            m_objFailureBox.SetActive(!isSelfWin);

            if (m_rightHeroList != null && m_rightHeroList.Count != 0)
                m_rightHeroList[0].ShowWinOrFail(0, isEnemyWin);
        }

        private void SetBoxStatus(bool isOpen)
        {
            // Children whose name contains "open" (case-sensitive) show when the box is open and
            // all others when it is closed; the failure box below gets the same split.
            for (int index = 0; index != m_objVictoryBox.transform.childCount; ++index)
            {
                Transform child = m_objVictoryBox.transform.GetChild(index);
                if (child.name.Contains("open"))
                {
                    child.gameObject.SetActive(isOpen);
                }
                else
                {
                    child.gameObject.SetActive(!isOpen);
                }
            }

            for (int index = 0; index != m_objFailureBox.transform.childCount; ++index)
            {
                Transform child = m_objFailureBox.transform.GetChild(index);
                if (child.name.Contains("open"))
                {
                    child.gameObject.SetActive(isOpen);
                }
                else
                {
                    child.gameObject.SetActive(!isOpen);
                }
            }
        }
        #endregion


        private void CreateMarkObj(GameObject obj)
        {
            if (obj != null)
            {
                // Resets the local transform so the object sits at the mark's origin at normal
                // scale, which also undoes StaticUI's zero scale.
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                UITools.AddChildSafe(obj, m_objMark);
                m_gridRight.repositionNow = true;
            }
        }

        private void SetGameStatus(MyScheduleStage stage)
        {
            // All three markers are hidden at once; the coroutine turns on the one for this stage
            // two frames later.
            m_objStatusReady.SetActive(false);
            m_objStatusBattle.SetActive(false);
            m_objStatusEnd.SetActive(false);

            StartCoroutine(SetMiddleStatus(stage));
        }

        IEnumerator SetMiddleStatus(MyScheduleStage stage)
        {
            //延缓2帧可使Current标签不会闪
            for (int index = 0; index < 2; ++index)
            {
                yield return new WaitForEndOfFrame();
            }

            switch (stage)
            {
                // The three pre-battle stages share the ready marker.
                case MyScheduleStage.Countdown:
                case MyScheduleStage.StartLineUp:
                case MyScheduleStage.StopLineUp:
                    m_objStatusReady.SetActive(true);
                    break;
                case MyScheduleStage.Battle:
                    m_objStatusBattle.SetActive(true);
                    break;
                case MyScheduleStage.GetReward:
                    m_objStatusEnd.SetActive(true);
                    break;
            }

            yield return null;
        }
        #endregion

        /// <summary>
        ///  赛程未开始
        /// </summary>
        /// <param name="type"></param>
        public void Init(int type)
        {
           this.ItemType = type;
            // No fight is assigned yet: an empty fight info, of type NoStart, is what the game name,
            // a line-up save and the own heroes' button read.
            m_fightInfo = new OneFightInfo();
            StaticUI();
            // The left side previews the current player's first line-up hero, or an empty slot
            // when there is none; these icons are not added to m_leftHeroList.
            Hero hero = ChampionsManager.Instance.ChampionsZhenRongInfo.FirstPosHero;
            if (hero != null)
            {
                CreateHeroIcon(hero, m_gridLeft.gameObject);
            }
            else
            {
                CreateEmptyHeroIcon(m_gridLeft.gameObject);
            }
            m_gridLeft.repositionNow = true;

            m_lbGameName.text = GetLbGameName();
            m_lbLeftPlayerName.text = UserManager.Instance.CurPlayer.NickName;
            m_lbLeftPlayerLevel.text = string.Format(LanguageManager.Instance.GetText("zhengba", "level"), UserManager.Instance.CurPlayerLevel);
            m_lbRightPlayerName.text = string.Empty;
            m_lbRightPlayerLevel.text = string.Empty;

            // This overload sets no callback, so later Updates dispatch no stage.
            SetGameStatus(MyScheduleStage.Countdown);
        }

        public void Init(OneFightInfo info, Action<MyScheduleStage,
            UIMyScheduleFightingItem> callback)
        {
            if (info == null)
            {
                LogFact.Inst().LogError(string.Format("Init OneFightInfo is null"));
                return;
            }

            // The given info is kept by reference; ShowResult may later replace it.
            m_fightInfo = info;

            StageCallback = callback;

            // Order matters: DynamicUI reads m_fightInfo, JudgeStage sets the stage from server
            // time, and SetExcuteStages then queues only the stages not yet over.
            StaticUI();
            DynamicUI();
            JudgeStage();
            SetExcuteStages();

            //单场结束，向服务器请求结果
            if (m_queue.Count == 1)
            {
                // One queued entry means only GetReward was left, so the fight was already over at
                // Init, and the reward stage is not held back; e.g. now past endFightTime with
                // isCurrGameEnd true queues only GetReward.
                m_isGetResultFromServer = true;
            }
        }

        public void Release()
        {
            
        }

        void Start()
        {
            isInitFinish = true;
        }

        void Update()
        {
            if (isInitFinish)
            {
                // The stage is re-derived every frame, so the row crosses stage boundaries without
                // outside calls.
                JudgeStage();
                DoStage();
            }
        }

        private void JudgeStage()
        {
            // Without fight times the stage is left as it was.
            if (m_fightInfo == null || m_fightInfo.fightTime == null)
            {
                return;
            }
            // The boundaries are checked in order, so the first one not yet reached names the
            // stage; e.g. now between noChangeTime and startFightTime gives StopLineUp.
            if (ServerTimerTool.ServerUtcNow < m_fightInfo.fightTime.waitTime)
            {
                //倒计时
                m_currStage = MyScheduleStage.Countdown;
            }
            else if (ServerTimerTool.ServerUtcNow < m_fightInfo.fightTime.noChangeTime)
            {
                //开始站位
                m_currStage = MyScheduleStage.StartLineUp;
            }
            else if (ServerTimerTool.ServerUtcNow < m_fightInfo.fightTime.startFightTime)
            {
                //站位结算
                m_currStage = MyScheduleStage.StopLineUp;
            }
            else if (ServerTimerTool.ServerUtcNow < m_fightInfo.fightTime.endFightTime)
            {
                //参战中
                m_currStage = MyScheduleStage.Battle;
            }
            else if(!m_fightInfo.isCurrGameEnd)
            {
                // Past endFightTime but not yet marked over by the server: the row stays in Battle
                // until isCurrGameEnd turns true.
                m_currStage = MyScheduleStage.Battle;
            }
            else
            {
                m_currStage = MyScheduleStage.GetReward;
                //参战结束，领取奖励
            }
        }

        private void DoStage()
        {
            switch (m_currStage)
            {
                case MyScheduleStage.Countdown:
                case MyScheduleStage.StartLineUp:
                case MyScheduleStage.StopLineUp:
                    // Pre-battle stages refresh the countdown before dispatch.
                    DoCountDown();
                    break;
                case MyScheduleStage.GetReward:
                    if (!m_isGetResultFromServer)
                    {
                        // The reward stage is not dispatched until a result is present; see
                        // m_isGetResultFromServer.
                        return;
                    }
                    break;
            }

            DoThingByTime(m_currStage);
        }

        private void DoCountDown()
        {
            if (m_fightInfo == null || m_fightInfo.fightTime == null)
            {
                return;
            }
            // The gap in milliseconds times 0.001 is truncated to whole seconds, e.g. 90,500 ms
            // gives 90. The target is the battle start, so the countdown also runs through both
            // line-up stages.
            int secTime = (int)((m_fightInfo.fightTime.startFightTime - ServerTimerTool.ServerUtcNow) * .001f);
            m_lbTimeCountdown.text = secTime <= 0 ? "00:00:00" : UICommon.DivisionTimeDescFormat(secTime, ":");
        }

        private void DoThingByTime(MyScheduleStage stage)
        {
            // Compares enum values: the head is released once the current stage is at or beyond
            // it. Only one entry is dequeued per call, so a row that starts several stages behind
            // catches up one stage per frame.
            if (m_queue.Count != 0 && StageCallback != null && stage >= m_queue.Peek())
            {
                StageCallback(m_queue.Dequeue(), this);
            }
        }

        private void SetExcuteStages()
        {
            if (m_fightInfo == null || m_fightInfo.fightTime == null)
            {
                if (m_fightInfo != null)
                    LogFact.Inst().LogError(string.Format("SetExcuteStages {0}", m_fightInfo));
                return;
            }

            LogFact.Inst().LogMsg(string.Format("SetExcuteStages {0}", ServerTimerTool.UtcNow));
            // 倒计时阶段不加到队列中
            if (ServerTimerTool.UtcNow < m_fightInfo.fightTime.waitTime)
            {
            }

            // A stage is queued only while its end time is still ahead, so stages already over are
            // skipped; e.g. between noChangeTime and startFightTime the queue becomes StopLineUp,
            // Battle, GetReward.
            if (ServerTimerTool.UtcNow < m_fightInfo.fightTime.noChangeTime)
            {
                m_queue.Enqueue(MyScheduleStage.StartLineUp);
            }

            if (ServerTimerTool.UtcNow < m_fightInfo.fightTime.startFightTime)
            {
                m_queue.Enqueue(MyScheduleStage.StopLineUp);
            }

            if (ServerTimerTool.UtcNow < m_fightInfo.fightTime.endFightTime)
            {
                m_queue.Enqueue(MyScheduleStage.Battle);
            }

            // A battle past its end time that the server has not yet closed is still queued, once.
            if (!m_fightInfo.isCurrGameEnd && !m_queue.Contains(MyScheduleStage.Battle))
                m_queue.Enqueue(MyScheduleStage.Battle);

            // GetReward always ends the queue, so Init sees a count of one exactly when every
            // earlier stage was skipped.
            m_queue.Enqueue(MyScheduleStage.GetReward);
        }

        public void StartLineUp()
        {
            CreateMarkObj(m_objReadyPrefab);
            SetGameStatus(MyScheduleStage.StartLineUp);
        }

        public void StopLineUp()
        {
            CreateMarkObj(m_objReadyPrefab);
            SetGameStatus(MyScheduleStage.StopLineUp);
        }

        public void Battle()
        {
            // The ready prefab is hidden and moved back under this item before the playback button
            // takes the mark slot.
            m_objReadyPrefab.transform.localScale = Vector3.zero;
            m_objReadyPrefab.transform.parent = this.gameObject.transform;
            m_gridRight.repositionNow = true;
            CreateMarkObj(m_objBtnPlaybackPrefab);
            SetGameStatus(MyScheduleStage.Battle);
            // Enemy heroes are rebuilt at battle start from the current fight info.
            UpdateEnemyHeros();
        }

        public void GetReward()
        {
            CreateMarkObj(m_objBtnPlaybackPrefab);

            // Reads the flags from m_fightInfo, which ShowResult may have replaced with the
            // server's result.
            ShowGameResultUI(m_fightInfo.isSelfWin, m_fightInfo.isEnemyWin);

            // isOpenBox picks opened or closed box art; QueryGetReward sets it before calling
            // this.
            SetBoxStatus(m_fightInfo.isOpenBox);
            SetGameStatus(MyScheduleStage.GetReward);
        }

        public void ShowResult(OneFightInfo info)
        {
            if (info != null)
            {
                m_fightInfo = info;
                // This also releases the held GetReward stage in DoStage.
                m_isGetResultFromServer = true;
            }
            else
            {
                LogFact.Inst().LogMsg(string.Format("OneFightInfo is null"));
            }
        }

        public void UpdateSelfHeros(List<InstPlayerHero> heros)
        {
            // Old icons are removed from the grid before CreateIcons refills it and the list.
            UITools.CleanParentChlid(m_gridLeft.gameObject);
            CreateIcons((int)m_fightInfo.fightType, heros, m_leftHeroList, m_gridLeft);
        }
        public void UpdateEnemyHeros()
        {
            UITools.CleanParentChlid(m_gridRight.gameObject);
            // With no enemy the right grid stays empty.
            if (m_fightInfo.enemyPlayerInfo!=null)
            {
                CreateIcons((int)m_fightInfo.fightType, m_fightInfo.enemyPlayerInfo.heros, m_rightHeroList, m_gridRight);
            }
        }

        void QueryGetReward(int errorCode, object extraObj, object customObj)
        {
            // Any non-zero error code does nothing.
            if (errorCode == 0)
            {
                // Marked open before GetReward so the box art switches to the opened state.
                m_fightInfo.isOpenBox = true;
                GetReward();
                // On success extraObj carries the reward list handed to the reward page.
                List<Reward> loginRewardList = (List<Reward>)extraObj;//给boxmanager传奖励的参数
                BoxManager.intance.CreatGetRewardPage(loginRewardList);
            }
        }
    }
}
