/*
 * Keeps an auto-battle mode for each battle type and pushes the current one to the battle engine,
 * the player's auto indicator and the auto-battle panel. The singleton is created on first access,
 * which also subscribes to character-appear events so the mode is re-applied whenever the main
 * hero appears; Release unsubscribes and drops it. Temporary overrides save the current mode in
 * m_preState so TempNormalRestore can bring it back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle;

namespace CysaVel
{
    public class AutoBattleMgr
    {
        private static AutoBattleMgr s_instance;
        public static AutoBattleMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new AutoBattleMgr();
                    s_instance.Init();
                }
                return s_instance;
            }
        }
        public static void Release()
        {
            if (null != s_instance)
            {
                s_instance.UnInit();
            }
            s_instance = null;
        }

        private Dictionary<DictBattleTypeEnum, AutoBattleState> m_curState = new Dictionary<DictBattleTypeEnum, AutoBattleState>();

        /// <summary>
        /// Keyed by SceneManager.Instance.battleType at call time; a battle type not seen before
        /// starts at Normal.
        /// </summary>
        public AutoBattleState CurState
        {
            get
            {
                DictBattleTypeEnum type = SceneManager.Instance.battleType;
                if (!m_curState.ContainsKey(type))
                {
                    m_curState.Add(type, AutoBattleState.Normal);
                }
                return m_curState[type];
            }
            set
            {
                DictBattleTypeEnum type = SceneManager.Instance.battleType;
                m_curState[type] = value;
            }
        }
        private AutoBattleState m_preState = AutoBattleState.None;
        private void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorApper, OnPlayerAppear);
        }
        private void UnInit()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorApper, OnPlayerAppear);
        }
        private void OnPlayerAppear(SceneEvent evt)
        {
            SEvt_CharactorApper objs = evt as SEvt_CharactorApper;
            foreach (var guid in objs.guid)
            {
                if (guid == SceneManager.Instance.m_battleView.MainHeroGUID)
                {
                    ApplyToEngine();
                }
            }
        }
        /// <summary>
        /// Makes a lasting change: m_preState always ends as None, so a pending temporary override
        /// can no longer be restored.
        /// </summary>
        public void SwitchState(AutoBattleState state)
        {
            if (CurState == state)
                return;
            CurState = state;
            m_preState = CurState;
            ApplyToEngine();
            ApplyToUI();
            if (m_preState != AutoBattleState.None)
            {
                m_preState = AutoBattleState.None;
            }
        }
        private void ApplyToEngine()
        {
            // The engine receives the enum's integer value; the player's indicator shows for Auto
            // and HalfAuto and hides for any other mode.
            SceneManager.Instance.m_battleEngine.SetAuto((int)CurState);
            if (CurState == AutoBattleState.Auto || CurState == AutoBattleState.HalfAuto)
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.ShowAutoBattle();
            }
            else
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI.HideAutoBattle();
            }
        }
        private void ApplyToUI()
        {
            // Skipped when the panel instance does not exist.
            if (AutoBattleCtrl.s_inst != null)
            {
                AutoBattleCtrl.s_inst.uiiComp.SetState(CurState);
            }
        }

        public void TempNormal()
        {
            if (CurState == AutoBattleState.Normal)
                return;

            // Calling TempBothAuto after TempNormal overwrites the saved mode with Normal, so the
            // restore then returns to Normal.
            m_preState = CurState;
            CurState = AutoBattleState.Normal;
            ApplyToEngine();
            ApplyToUI();
        }
        public void TempNormalRestore()
        {
            // None means nothing is saved, so a restore without a prior temporary call does
            // nothing.
            if (m_preState == AutoBattleState.None)
                return;
            CurState = m_preState;
            ApplyToEngine();
            ApplyToUI();
            m_preState = AutoBattleState.None;
        }
        public void TempBothAuto()
        {
            if (CurState == AutoBattleState.Auto)
                return;

            m_preState = CurState;
            CurState = AutoBattleState.Auto;
            ApplyToEngine();
            ApplyToUI();
        }

    }
}
