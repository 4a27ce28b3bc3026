/*
 * Drives the in-battle page for the KuafuTianti and Arena battle types. Opening shows the total
 * fight time, registers for team exchanges, opens child controls, plays a short countdown effect
 * and fills four player cells from the engine's attacker and defender lists. Once
 * StarRefreshTime(true) is called, Update rewrites the timer label every frame. Leaving runs the
 * battle engine to its end at once, reports the result to the matching manager, and opens the
 * result page when the reply succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIArenaBattlePgae : UIPage
    {
        public GameObject m_leaveBtnGm;
        public GameObject m_TimeEffect;
        public UILabel m_CoolTimelb;
        public GameObject m_chatAnchor;
        public UIArenaBattlePlayerCell m_MyMainHero;
        public UIArenaBattlePlayerCell m_MyTeamHero;
        public UIArenaBattlePlayerCell m_EnemyMainHero;
        public UIArenaBattlePlayerCell m_EnemyTeamHero;

        /// <summary>
        /// Gates Update. It is set only through StarRefreshTime and is cleared again by DoOpen and
        /// DoClose.
        /// </summary>
        private bool m_IsStartOpen;
        /// <summary>
        /// Latch for ShowLeaveBt; once set, the leave button's visibility is frozen.
        /// </summary>
        private bool isOverBattle;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Keeps Update from overwriting the total time written below until
            // StarRefreshTime(true) is called.
            StarRefreshTime(false);
            string time = string.Empty;
            // Battle types other than these two leave the label empty.
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.KuafuTianti:
                    time = UICommon.DivisionTimeDescFormat_Minute(KuaFuManager.Instance.TiantiManager.BattleTotleTime,
                        ":");
                    break;
                case DictBattleTypeEnum.Arena:
                    time = UICommon.DivisionTimeDescFormat_Minute((int)ArenaBattleInfo.ArenaBattleTotleTime, ":");
                    break;
            }
            m_CoolTimelb.text = time;

            // Unregistration happens only in OnDestroy, not in DoClose.
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnChangeTeam);
            Init();
            isOverBattle = false;
            ShowLeaveBt(false,false);
        }

        public override void DoClose()
        {
            m_IsStartOpen = false;
            base.DoClose();
        }

        /// <summary>
        /// An attacker-side exchange redraws the local player's cells, and any other exchange
        /// redraws the enemy's. Passing false for isFist stops the cells from registering their
        /// events again.
        /// </summary>
        private void OnChangeTeam(SceneEvent evt)
        {
            SceneEvent_Battle_LogicToScene_ExchangeTeam e = evt as SceneEvent_Battle_LogicToScene_ExchangeTeam;
            if (e.isAttack)
            {
                InitMyHero(false);
            }
            else
            {
                InitEnemyHero(false);
            }
        }
        private void Init()
        {
            AddCtrlChild("UI/Pages/Home/ChatBrief", m_chatAnchor, new ChatCtrl(m_chatAnchor));
            // Every child control is opened, not only the chat control just added; null entries
            // are skipped.
            foreach (UIBaseCtrl ctrl in uiChildCtrls.Values)
            {
                if (ctrl == null)
                {
                    continue;
                }
                ctrl.Open();
            }
            // Starting a coroutine by name requires the string to match the coroutine method's
            // name.
            StartCoroutine("OpenTimeEffect");
            RefreshData();
        }

        public void StarRefreshTime(bool isGo)
        {
            m_IsStartOpen = isGo;
        }
        private void Update()
        {
            if (m_IsStartOpen)
            {
                SetShowTime();
            }
        }

        /// <summary>
        /// For KuafuTianti, a remaining time of zero or less shows the total time instead. Arena
        /// shows a string already formatted by ArenaManager, and other types clear the label.
        /// </summary>
        private void SetShowTime()
        {
            string time = string.Empty;
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.KuafuTianti:
                    if (SceneManager.Instance.m_battleEngine.GetFightRemaindTime() <= 0)
                    {
                        time = UICommon.DivisionTimeDescFormat_Minute(
                            KuaFuManager.Instance.TiantiManager.BattleTotleTime, ":");
                    }
                    else
                    {
                        time = UICommon.DivisionTimeDescFormat_Minute(SceneManager.Instance.m_battleEngine.GetFightRemaindTime(), ":");
                    }
                    break;
                case DictBattleTypeEnum.Arena:
                    time = ArenaManager.Instance.CurArenaInfo.BattleInfo.ArenaBattleCurTime;
                    break;
            }
            m_CoolTimelb.text = time;

        }

        /// <summary>
        /// Waits 0.1 seconds, attaches the effect under m_TimeEffect, then plays the countdown
        /// sound three times, one second apart, so the coroutine ends about 3.1 seconds after it
        /// starts.
        /// </summary>
        private IEnumerator OpenTimeEffect()
        {
            yield return new WaitForSeconds(0.1f);
            GameObject effect = UITools.CreatEffect("jingjicheng_ditu_fy", 0);

            UITools.AddChildSafe(effect, m_TimeEffect);
            for (int i = 0; i < 3; i++)
            {
                GameAudioMgr.Inst.Play("countdown");
                yield return new WaitForSeconds(1);
            }
        }

        private void RefreshData()
        {
            InitMyHero();
            InitEnemyHero();
        }

        /// <summary>
        /// Fills the local side's cells from the attacker list. With two or more entries, the
        /// current index goes to the main cell and the other of indices 0 and 1 goes to the team
        /// cell; for example, currrentAttackerIndex 1 puts entry 1 in the main cell and entry 0 in
        /// the team cell. With one entry the team cell is hidden and never initialized, so it
        /// registers no events.
        /// </summary>
        private void InitMyHero(bool isFist = true)
        {


            List<EnginePlayer> heroArrary = SceneManager.Instance.m_battleEngine.roomData.init_attackers;
            if (heroArrary.Count >= 2)
            {
                int mainIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex;
                EnginePlayer ep = heroArrary[mainIndex];
                m_MyMainHero.Init(ep, false, isFist);
                int teamIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex == 0 ? 1 : 0;
                EnginePlayer ep2 = heroArrary[teamIndex];
                m_MyTeamHero.Init(ep2, true, isFist);
            }
            else
            {
                int mainIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex;
                EnginePlayer ep = heroArrary[mainIndex];
                m_MyMainHero.Init(ep, false, isFist);
                m_MyTeamHero.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Mirrors InitMyHero for the defender list and currentDefencerIndex, filling the enemy
        /// cells.
        /// </summary>
        private void InitEnemyHero(bool isFist = true)
        {
            List<EnginePlayer> heroArrary = SceneManager.Instance.m_battleEngine.roomData.init_defenders;
            if (heroArrary.Count >= 2)
            {
                int mainIndex = SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex;
                EnginePlayer ep = heroArrary[mainIndex];
                m_EnemyMainHero.Init(ep, false, isFist);
                int teamIndex =
                    SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex == 0 ? 1 : 0;
                EnginePlayer ep2 = heroArrary[teamIndex];
                m_EnemyTeamHero.Init(ep2, true, isFist);
            }
            else
            {
                int mainIndex = SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex;
                EnginePlayer ep = heroArrary[mainIndex];
                m_EnemyMainHero.Init(ep, false, isFist);
                m_EnemyTeamHero.gameObject.SetActive(false);
            }

        }

        void OnDestroy()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnChangeTeam);
        }

        /// <summary>
        /// Sets the leave button's visibility unless the latch is set. Passing isChange true
        /// applies ishow this one time and then sets the latch. Example: ShowLeaveBt(true, true)
        /// shows the button, and a later ShowLeaveBt(false) leaves it shown.
        /// </summary>
        public void ShowLeaveBt(bool ishow,bool isChange=false)
        {
            if (!isOverBattle)
            {
                m_leaveBtnGm.gameObject.SetActive(ishow);
            }
            if (isChange)
            {
                isOverBattle = isChange;
            }
            
        }

        public void OnClickLeave()
        {
            // The engine's export helper is replaced with ExportDataEmptyUtil before the
            // fast-forward.
            SceneManager.Instance.m_battleEngine.exportDataUtil = new ExportDataEmptyUtil(SceneManager.Instance.m_battleEngine);
            // Steps the engine synchronously in fixed 0.033-second ticks until pveOver, so the
            // rest of the fight is resolved within this call without yielding a frame.
            while (!SceneManager.Instance.m_battleEngine.pveOver)
            {
                SceneManager.Instance.m_battleEngine.OrderUpdate(0.033f);
            }
            // Both requests carry the engine's isWin and call ShowResultPage with the reply; other
            // battle types send nothing.
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.KuafuTianti:
                    KuaFuManager.Instance.TiantiManager.EndTiantiBattle(SceneManager.Instance.m_battleEngine.isWin, ShowResultPage, 5);
                    break;
                case DictBattleTypeEnum.Arena:
                    ArenaManager.Instance.RequestEndArenaBattle(SceneManager.Instance.m_battleEngine.isWin, ShowResultPage, 2);
                    break;
            }
        }

        /// <summary>
        /// Opens the result page only when errorCode is 0, passing type 5 for KuafuTianti and type
        /// 2 otherwise.
        /// </summary>
        private void ShowResultPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                int result = 2;
                switch (SceneManager.Instance.battleType)
                {
                    case DictBattleTypeEnum.KuafuTianti:
                        result = 5;
                        break;
                    case DictBattleTypeEnum.Arena:
                        result = 2;
                        break;
                }


                UIResultPage page =UIPageManager.Instance.OpenPage("BattleResult/UIResultPage", "type=" + result, true) as UIResultPage;
            }
        }



    }
}
