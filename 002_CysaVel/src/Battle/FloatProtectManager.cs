/*
 * Manages float protection for one actor, choosing its behaviour by scene type and battle type. In
 * the MMO battle types, a player's first float starts a delay timer. When that timer fires,
 * protection turns on: IsCanFloat returns false, and a head effect plus a second timer run until
 * protection ends. In the PVE battle types, attenuating floats drive a boss blood bar progress.
 * The end of a float with FloatProtect set shows the protect effect for a configured time. Init
 * must run before any other call, UpdateState is polled, and Release tears down timers and the
 * effect.
 */
using Battle.Engine;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace Battle
{
    public class FloatProtectManager
    {
        private ViewActor m_actor;
        /// <summary>
        /// A value of -1 means no effect timer is live; RemoveTimer restores -1 after removing one.
        /// </summary>
        private int m_floatProtectEffectTimeId = -1;
        private int m_mmoFloatProtectTimeId = -1;

        //当前进入浮空状态标识
        private bool m_isFloatCreateProtectEffect = false;

        //浮空时间条进度
        private bool m_isFloatTimeProgress = false;

        /// <summary>
        /// This is cached only while the PVE progress bar is shown, so ResetParameter can hide it
        /// again.
        /// </summary>
        private BossBloodBarCtrl m_bossBloodBarCtrl = null;

        /// <summary>
        /// This is true from the end of the MMO delay timer until OnMmoProtectTimeEnd or
        /// ReleaseMmoProtect clears it.
        /// </summary>
        private bool m_isMmoFloatProtect = false;

        /// <summary>
        /// This is the handle of the effect load still in flight. It is kept so
        /// DestroyFloatProtectEffect can cancel a load that has not finished.
        /// </summary>
        private LoadASyncer loadFloatProtectEffectASyncer = null;

        public void Init(ViewActor actor)
        {
            m_actor = actor;
        }

        /// <summary>
        /// The result is false only in MMO scenes with battle type MMO, CountryBattle or
        /// RexueBattle while MMO protection is active. The PVE branch never changes the result, so
        /// every other case returns true.
        /// </summary>
        public bool IsCanFloat()
        {
            bool result = true;
            SceneType sceneType = SceneManager.Instance.sceneType;
            switch (sceneType)
            {
                case SceneType.MMO:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.MMO:
                        case DictBattleTypeEnum.CountryBattle:
                        case DictBattleTypeEnum.RexueBattle:
                            if (m_isMmoFloatProtect)
                            {
                                result = false;
                            }
                            break;
                    }
                    break;
                case SceneType.PVE:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.Fuben:
                        case DictBattleTypeEnum.Arena:
                        case DictBattleTypeEnum.BreakThrough:
                            break;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// In MMO scenes, only the three MMO battle types act. In PVE scenes, only Fuben, Arena and
        /// BreakThrough act. Other combinations do nothing.
        /// </summary>
        public void OnFloatState()
        {
            SceneType sceneType = SceneManager.Instance.sceneType;
            switch (sceneType)
            {
                case SceneType.MMO:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.MMO:
                        case DictBattleTypeEnum.CountryBattle:
                        case DictBattleTypeEnum.RexueBattle:
                            OnMmoFloatState();
                            break;
                    }
                    break;
                case SceneType.PVE:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.Fuben:
                        case DictBattleTypeEnum.Arena:
                        case DictBattleTypeEnum.BreakThrough:
                            OnFubenFloatState();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the PVE battle types do work when a float ends. The MMO branch is empty because MMO
        /// protection ends on its own timers.
        /// </summary>
        public void OnFloatStateEnd()
        {
            SceneType sceneType = SceneManager.Instance.sceneType;
            switch (sceneType)
            {
                case SceneType.MMO:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.MMO:
                        case DictBattleTypeEnum.CountryBattle:
                        case DictBattleTypeEnum.RexueBattle:
                            break;
                    }
                    break;
                case SceneType.PVE:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.Fuben:
                        case DictBattleTypeEnum.Arena:
                        case DictBattleTypeEnum.BreakThrough:
                            OnFubenFloatStateEnd();
                            break;
                    }
                    break;
            }
        }

        private void OnFubenFloatState()
        {
            // Only floats subject to attenuation get a progress bar. The duration is looked up
            // from the count of floats so far together with the battle type.
            if (m_actor.instHeroData.IsFloatAttenuation())
            {
                //通过获取本次是第几次浮空来获取解算时间
                DictFloatTime.Model model = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(m_actor.instHeroData.FloatTime, (int)SceneManager.Instance.battleType);
                float time = (float)model.floatTime;
                OnFloatTimeProgress(time);
            }
        }

        private void OnFubenFloatStateEnd()
        {
            // Timer and UI state are cleared first. The old effect is then destroyed before a new
            // one is created, so any pending load is cancelled and only one protect effect and
            // timer exist.
            ResetParameter();
            RemoveTimer();
            if (m_actor.instHeroData.FloatProtect)
            {
                DestroyFloatProtectEffect();
                CreateFloatProtectEffect(OnProtectTimeEnd);
            }
        }

        /// <summary>
        /// The flag is set before the page lookup. If the page or the bar is missing, later calls
        /// still skip until OnProgressComplete or ResetParameter clears it.
        /// </summary>
        public void OnFloatTimeProgress(float time)
        {
            //进度条独立出状态进行
            if (!m_isFloatTimeProgress)
            {
                m_isFloatTimeProgress = true;
                UIBattlePage page = UIPageManager.Instance.GetPage("UIBattlePage") as UIBattlePage;

                if (page != null)
                {
                    m_bossBloodBarCtrl = page.GetUICtrlByKay("UI/Pages/BattleUI/BossBloodBar") as BossBloodBarCtrl;
                    if (m_bossBloodBarCtrl != null)
                    {
                        m_bossBloodBarCtrl.uiiComp.SetFloatProtectTime(time, OnProgressComplete);
                    }
                }


            }

        }

        //浮空时间条进度
        public void OnProgressComplete()
        {
            //浮空时间条进度
            m_isFloatTimeProgress = false;
        }

        //副本如果中途没被击起则结束浮空保护
        private void UpdateFubenProtect()
        {
            if (m_actor.instHeroData.FloatProtect)
            {
                // This only acts while the actor is in HIT_FLOAT and its state is an
                // AILittleFloat2State marked as a little float. It switches that state to ground
                // and restarts the protect effect and its timer.
                if (m_actor.actorAI.GetCurrentStateType() == ActorState.HIT_FLOAT)
                {
                    var state = m_actor.actorAI.GetCurrentState() as AILittleFloat2State;
                    if (state.IsLittleFloat == false)
                    {
                        return;
                    }
                    //刚进入状态的时候在空中
                    state.SwitchGroundState();

                    RemoveTimer();
                    DestroyFloatProtectEffect();
                    CreateFloatProtectEffect(OnProtectTimeEnd);
                }
            }
        }

        /// <summary>
        /// The string parameter matches the timer callback signature used by
        /// CreateFloatProtectEffect.
        /// </summary>
        private void OnProtectTimeEnd(string str = "")
        {
            RemoveTimer();

            DestroyFloatProtectEffect();
        }

        private void ResetParameter()
        {
            m_isFloatCreateProtectEffect = false;
            m_isFloatTimeProgress = false;

            // The float protect display on the boss bar is hidden and the reference is dropped, so
            // the next progress fetches the control again.
            if (m_bossBloodBarCtrl != null)
            {
                m_bossBloodBarCtrl.uiiComp.SetFloatProtectShow(false);
                m_bossBloodBarCtrl = null;
            }
        }

        private void ReleaseFubenProtect()
        {
            RemoveTimer();
            ResetParameter();
            DestroyFloatProtectEffect();
        }
        #region Mmo

        private void OnMmoFloatState()
        {
            // This only runs for a player whose protection is not already active. Old timers and
            // the old effect are cleared, then the delay starts. The config value is in seconds
            // and is converted to milliseconds, for example 2.5 becomes 2500.
            if (m_actor.isPlayer && !m_isMmoFloatProtect)
            {
                RemoveMmoTimer();
                RemoveTimer();
                DestroyFloatProtectEffect();

                float liveTime = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.MmoFloatProtectTime);
                m_mmoFloatProtectTimeId = TimerFactory.GetInstance().CreateAndStart((int)(liveTime * 1000), OnMmoFloatProtectTimeEnd);
            }
        }

        private void OnMmoFloatProtectTimeEnd(string str = "")
        {
            RemoveMmoTimer();
            // Protection is marked active before the effect is created. A dead actor skips the
            // effect and ends protection at once through OnMmoProtectTimeEnd.
            m_isMmoFloatProtect = true;
            DestroyFloatProtectEffect();

            if (!m_actor.IsDead)
            {
                CreateFloatProtectEffect(OnMmoProtectTimeEnd);
            }
            else
            {
                OnMmoProtectTimeEnd();
            }
        }

        private void RemoveMmoTimer()
        {
            // The MMO timer is removed without Stop, and the id returns to -1 so a repeat call
            // does nothing.
            if (m_mmoFloatProtectTimeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_mmoFloatProtectTimeId);
                m_mmoFloatProtectTimeId = -1;
            }
        }

        private void OnMmoProtectTimeEnd(string str = "")
        {
            // Clearing the flag lets IsCanFloat return true again and lets the next MMO float
            // start a new delay.
            m_isMmoFloatProtect = false;

            RemoveTimer();
            DestroyFloatProtectEffect();
        }




        private void ReleaseMmoProtect()
        {
            m_isMmoFloatProtect = false;
            RemoveMmoTimer();
            RemoveTimer();
            DestroyFloatProtectEffect();
        }

        #endregion

        /// <summary>
        /// This starts a timer of FloatProtectTime seconds that calls floatProtectCall, and starts
        /// the async load of the shared protect effect. The new timer id overwrites
        /// m_floatProtectEffectTimeId, so callers remove any earlier timer first.
        /// </summary>
        private void CreateFloatProtectEffect(Void_String floatProtectCall)
        {
            float liveTime = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.FloatProtectTime);
            m_floatProtectEffectTimeId = TimerFactory.GetInstance().CreateAndStart((int)(liveTime * 1000), floatProtectCall);

            DictCommonEffect.Model commonEffectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FloatProtect);
            string path = commonEffectModel.resValue;

            loadFloatProtectEffectASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(path, LoadModeDone);
        }

        /// <summary>
        /// A null result is ignored. The stored handle is cleared only when it matches this load,
        /// so an older load cannot clear a newer handle.
        /// </summary>
        private void LoadModeDone(GameObject loadObj, object userData, LoadASyncer loadASyncer)
        {
            if (loadObj != null)
            {
                if (loadFloatProtectEffectASyncer == loadASyncer)
                {
                    loadFloatProtectEffectASyncer = null;
                }

                m_actor.floatProtectEffectObj = loadObj;

                Transform goTransform = null;

                // The effect hangs on the HEAD_EXCURSION point when the model has one, and
                // otherwise on the actor root.
                goTransform = m_actor.actorModel.GetMonoTrans(HangPointType.HEAD_EXCURSION);
                if (goTransform == null)
                {
                    m_actor.floatProtectEffectObj.transform.SetParent(m_actor.transform);
                }
                else
                {
                    m_actor.floatProtectEffectObj.transform.SetParent(goTransform);
                }

                float height = EffectBonePos.GetMountPositionY(m_actor, HangPointType.HEAD_EXCURSION);
                // The mount height is divided by the hero's scaleFactor. For example, a height of
                // 2 with scaleFactor 2 gives a local y of 1.
                m_actor.floatProtectEffectObj.transform.localPosition = new Vector3(0, height / (float)m_actor.instHeroData.scaleFactor, 0);

                m_actor.floatProtectEffectObj.transform.localEulerAngles = Vector3.zero;
                m_actor.floatProtectEffectObj.transform.localScale = Vector3.one;
            }
        }

        private void DestroyFloatProtectEffect()
        {
            // Cancelling the pending load first keeps a late load from attaching an effect after
            // this teardown. The actor then unloads any effect already attached.
            if(loadFloatProtectEffectASyncer != null)
            {
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(loadFloatProtectEffectASyncer);
                loadFloatProtectEffectASyncer = null;
            }
            m_actor.UnloadFloatProtectEffect();
        }

        private void RemoveTimer()
        {
            if (m_floatProtectEffectTimeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_floatProtectEffectTimeId);
                m_floatProtectEffectTimeId = -1;
            }
        }

        public void UpdateState()
        {
            // Polling does work only for heroes with float attenuation. For them it checks whether
            // PVE protection should start early.
            if (m_actor.instHeroData.IsFloatAttenuation())
            {
                UpdateFubenProtect();
            }
        }

        public void Release()
        {
            // Teardown is chosen by scene type alone. Scenes other than PVE and MMO release
            // nothing.
            if (SceneManager.Instance.sceneType == SceneType.PVE)
            {
                ReleaseFubenProtect();
            }
            else if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                ReleaseMmoProtect();
            }
        }
    }
}
