/*
 * Drives the playback page of a recorded champions battle. Opening resets labels and buttons,
 * fills the attacker and defender cells from the battle engine's room data, starts a short
 * countdown effect with sounds, and subscribes to skill-export events. Closing releases the cells'
 * effects and unsubscribes. Each skill export carrying HP data refreshes the cell that holds the
 * hit player, while Update copies the battle time text once the countdown flag is set.
 * BattleOverCall shows the leave button and the winner's effect, and leaving closes the page and
 * ends playback in the playback manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
namespace CysaVel.UI
{
    public class UIChampionsPlaybackBattlePgae : UIPage
    {
        public GameObject m_skipBtnObj;
        public GameObject m_TimeEffect;
        public UILabel m_CountDownTimelab;
        public UILabel m_BattleOverClickLeaveBtnLab;

        public UIChampionsBattlePlayerCell m_attackHero;
        public UIChampionsBattlePlayerCell m_defendHero;

        private bool m_IsStartCountDown = false;

        private static BoxManager.BoxDel aid;
        /// <summary>
        /// Init clears this flag. While it stays false, Update leaves the waiting text in place
        /// instead of the battle time.
        /// </summary>
        public bool IsStartCountDown
        {
            get
            {
                return m_IsStartCountDown;
            }
            set
            {
                m_IsStartCountDown = value;
            }
        }

        /// <summary>
        /// Registration follows Init, so HP events only arrive after the cells hold their players.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
            RegisterEvt();
        }

        /// <summary>
        /// Release unsubscribes, so HP events stop reaching the cells once the page is closed.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            Release();
        }

        void Release()
        {
            if (m_attackHero != null)
            {
                m_attackHero.Release();
            }
            if (m_defendHero != null)
            {
                m_defendHero.Release();
            }
            UnRegisterEvt();
        }

        /// <summary>
        /// Runs every frame. While the condition fails, the label keeps whatever text was set last,
        /// such as the waiting text or the battle-end text.
        /// </summary>
        void Update()
        {
            if (SceneManager.Instance.championsPlaybackManager.Working && m_IsStartCountDown)
            {
                m_CountDownTimelab.text = ChampionsManager.Instance.ChampionsInfo.ChampionsBattleTotleTimeStr;
            }
        }

        void RegisterEvt()
        {
            SceneEventManager.Register(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, SkillExportCallBack);
        }
        void UnRegisterEvt()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, SkillExportCallBack);
        }

        /// <summary>
        /// Hides the leave label and skip button, sets the waiting text, then fills the cells. The
        /// countdown coroutine is started by its method name on this page.
        /// </summary>
        void Init()
        {
            m_IsStartCountDown = false;
            m_BattleOverClickLeaveBtnLab.gameObject.SetActive(false);
            m_skipBtnObj.SetActive(false);
            m_BattleOverClickLeaveBtnLab.text = LanguageManager.Instance.GetText("common", "battleOverState");
            m_CountDownTimelab.text = LanguageManager.Instance.GetText("championsPlayback", "waitBattle");
            InitTeamHero();
            StartCoroutine("OpenTimeEffect");
        }

        /// <summary>
        /// With two players on a side, the current index picks the main player and the other index
        /// (0 becomes 1, 1 becomes 0) picks the teammate; both go into the same cell. Any other
        /// count uses only the current index, which must be a valid position in that list. The
        /// freshly created lists are replaced at once by the room data lists.
        /// </summary>
        void InitTeamHero()
        {
            List<EnginePlayer> attackHeros = new List<EnginePlayer>();
            List<EnginePlayer> defendHeros = new List<EnginePlayer>();
            attackHeros = SceneManager.Instance.m_battleEngine.roomData.init_attackers; 
            defendHeros = SceneManager.Instance.m_battleEngine.roomData.init_defenders;
            if (attackHeros.Count == 2)
            {
                int attackMainIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex;
                EnginePlayer mainAttackHero = attackHeros[attackMainIndex];
                m_attackHero.Init(mainAttackHero, false, true);

                int attackTeamIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex == 0 ? 1 : 0;
                EnginePlayer teamAttackHero = attackHeros[attackTeamIndex];
                m_attackHero.Init(teamAttackHero, true, true);
            }
            else
            {
                int attackMainIndex = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex;
                EnginePlayer mainAttackHero = attackHeros[attackMainIndex];
                m_attackHero.Init(mainAttackHero, false, true);
            }

            if (defendHeros.Count == 2)
            {
                int defendMainIndex = SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex;
                EnginePlayer mainDefendHero = defendHeros[defendMainIndex];
                m_defendHero.Init(mainDefendHero, false, true);

                int defendTeamIndex = SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex == 0 ? 1 : 0;
                EnginePlayer teamDefendHero = defendHeros[defendTeamIndex];
                m_defendHero.Init(teamDefendHero, true, true);
            }
            else
            {
                int defendMainIndex = SceneManager.Instance.m_battleEngine.roomData.currentDefencerIndex;
                EnginePlayer mainDefendHero = defendHeros[defendMainIndex];
                m_defendHero.Init(mainDefendHero, false, true);
            }
        }


        /// <summary>
        /// Waits 0.1 s, adds the map effect under m_TimeEffect, then plays the countdown sound
        /// three times one second apart, about 3.1 s in all.
        /// </summary>
        IEnumerator OpenTimeEffect()
        {
            yield return new WaitForSeconds(0.1f);
            GameObject eff = UITools.CreatEffect("jingjicheng_ditu_fy", 0f);
            UITools.AddChildSafe(eff, m_TimeEffect);
            for (int i = 0; i < 3; i++)
            {
                GameAudioMgr.Inst.Play("countdown");
                yield return new WaitForSeconds(1f);
            }
        }

        public void ShowBattleSkipBtn()
        {
            m_skipBtnObj.SetActive(true);
        }

        /// <summary>
        /// Asks for confirmation first; only the OK answer ends playback, passing a delay argument
        /// of 0.
        /// </summary>
        public void OnClickSkipBtn()
        {
            string oklb = LanguageManager.Instance.GetText("championsPlayback", "skipYes");
            string cancellb = LanguageManager.Instance.GetText("championsPlayback", "skipNo");
            string title = LanguageManager.Instance.GetText("championsPlayback", "skipTitle");
            string content = LanguageManager.Instance.GetText("championsPlayback", "skipContent");
            BoxManager.intance.CreateTextTipWithTitle(oklb, cancellb, title, content, (done) =>
            {
                if (done)
                {
                    SceneManager.Instance.championsPlaybackManager.ChampionsBattlePlaybackEnd(0f);
                }
            }, false);
        }

        /// <summary>
        /// Replaces the countdown text with the end text, shows the leave label and plays the win
        /// effect.
        /// </summary>
        public void BattleOverCall()
        {
            m_CountDownTimelab.text = LanguageManager.Instance.GetText("championsPlayback", "battleEnd");
            ShowBattleOverLeaveBtn();
            ShowBattleWinEffect();
        }

        void ShowBattleOverLeaveBtn()
        {
            m_BattleOverClickLeaveBtnLab.gameObject.SetActive(true);
        }

        /// <summary>
        /// Closes first, which releases the cells and unsubscribes, then tells the playback manager
        /// to end.
        /// </summary>
        public void OnClickLeave()
        {
            Close();
            SceneManager.Instance.championsPlaybackManager.EndChampionsBattlePlayback();
        }

        /// <summary>
        /// Only each cell's main player ID is compared with the winner ID, so both cells need a
        /// main player here.
        /// </summary>
        void ShowBattleWinEffect()
        {
            if (m_attackHero.MainPlayer.playerID == ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.WinPlayerId)
            {
                m_attackHero.PlayWinEffect();
            }
            if (m_defendHero.MainPlayer.playerID == ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.WinPlayerId)
            {
                m_defendHero.PlayWinEffect();
            }
        }
        
        /// <summary>
        /// Each HP entry names a target object GUID. Any cell whose main or team player matches it
        /// is redrawn from live HP with ReFresh(false), which redraws both slots of that cell. An
        /// event with no data is ignored.
        /// </summary>
        void SkillExportCallBack(SceneEvent evt)
        {
            var evt1 = evt as Battle_ServerToClient_MmoSkillExport;
            CysaVel.PB.BattleOneCastData data = evt1.m_data;
            if (data == null)
            {
                return;
            }

            foreach (var e in data.attributeDataExports.hpDatas)
            {
                if (m_attackHero != null)
                {
                    if (m_attackHero.MainPlayer != null && m_attackHero.MainPlayer.objGuid == e.targetGUID)
                    {
                        m_attackHero.ReFresh(false);
                    }
                    if (m_attackHero.TeamPlayer != null && m_attackHero.TeamPlayer.objGuid == e.targetGUID)
                    {
                        m_attackHero.ReFresh(false);
                    }
                }
                if (m_defendHero != null)
                {
                    if (m_defendHero.MainPlayer != null && m_defendHero.MainPlayer.objGuid == e.targetGUID)
                    {
                        m_defendHero.ReFresh(false);
                    }
                    if (m_defendHero.TeamPlayer != null && m_defendHero.TeamPlayer.objGuid == e.targetGUID)
                    {
                        m_defendHero.ReFresh(false);
                    }
                }
            }
        }
            
    }
}
