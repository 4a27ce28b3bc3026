/*
 * Owns one instance of each stage, keyed by id, and switches between them. ChangeStage clears the
 * UI and may show a loading page. It then destroys the current stage, and its Destroy callback
 * runs GoOnChange. GoOnChange swaps current and last, may load an empty scene, waits a second,
 * preloads the new stage and starts the shared resource loader. LoadFinish starts the stage when
 * loading ends, clears the loading flag and frees unused assets. The login stage takes a separate
 * delayed path with its own loading page and no empty scene.
 */
using AssetLoad;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel
{

    /// <summary>
    /// Stage ids counted from 1, so eStageMMoBattle is 4 and eStageNewGuideBattle is 18;
    /// eStageChapterBattle (19) gets no stage in the constructor, so GetStage asserts and returns
    /// null for it.
    /// </summary>
    public enum EStageType
    {
        eNone = -1,
        eStageLogin = 1,
        eStageChoseRole,
        eStageFubenBattle,
        eStageMMoBattle,
        eStageCountryBattle,
        eStageRexueBattle,
        eStageArenaBattle,
        eStageWorldBossBattle,
        eStageTeamFuben,
        eStageBreakThroughBattle,
        eStageBiographyBattle,
        eStageArenaCalculateBattle,
        eStageChampionsBattle,
        eStageUnionFuben,
        eStageDragonTreasure,
        eStageQieCuoBattle,
        eStageKuafuTiantiBattle,
        eStageNewGuideBattle,
        eStageChapterBattle,
        eStageMax,
        // Names some callers use for the same stages.
        eStageBreakThrough = eStageBreakThroughBattle,
        eStageHeroBiography = eStageBiographyBattle,
        eStageQieCuo = eStageQieCuoBattle,
        StageKuafuTiantiBattle = eStageKuafuTiantiBattle,
        eStageTiantiBattle = eStageKuafuTiantiBattle,
    }

    public class StageMgr
    {
        static private StageMgr inst;
        private Dictionary<int, StageBase> stageDic = new Dictionary<int, StageBase>();
        /// <summary>
        /// currentStage is the stage running or loading; lastStage is the one it replaced, read by
        /// IsTransGateToMMO.
        /// </summary>
        private StageBase currentStage, lastStage;
        /// <summary>
        /// True from GoOnChange until LoadFinish has run the new stage's Start.
        /// </summary>
        private bool isLoading = false;

        ///////////////////////////////////////////////////////////////
        /// 单件
        static StageMgr() { }
        /// <summary>
        /// Lazily creates the single manager; the first call also builds every stage in the
        /// constructor.
        /// </summary>
        public static StageMgr Inst()
        {
            if (inst == null)
            {
                inst = new StageMgr();
            }
            return inst;
        }
        ///////////////////////////////////////////////////////////////
        public StageMgr()
        {
            ///////////////////
            //  create stage
            CreateStage(new StageLogin());
            CreateStage(new StageChoseRole());
            CreateStage(new StageFubenBattle());
            CreateStage(new StageMMoBattle());
            CreateStage(new StageCountryBattle());
            CreateStage(new StageRexueBattle());
            CreateStage(new StageArenaBattle());
            CreateStage(new StageTeamFuben());
            CreateStage(new StageWorldBossBattle());
            CreateStage(new StageBreakThroughBattle());
            CreateStage(new StageBiographyBattle());
            CreateStage(new StageArenaCalculateBattle());
            CreateStage(new StageChampionsBattle());
            CreateStage(new StageUnionFuben());
            CreateStage(new StageDragonTreasure());
            CreateStage(new StageQieCuoBattle());
            CreateStage(new StageKuafuTiantiBattle());
            CreateStage(new StageNewGuideBattle());
            ///////////////////
        }
        /// <summary>
        /// Hands the stage ChangeStage as its change callback, then registers it by ID;
        /// Dictionary.Add throws if two stages share an ID.
        /// </summary>
        private void CreateStage(StageBase stage)
        {
            stage.ChangeStageCB(ChangeStage);
            stageDic.Add(stage.ID, stage);
        }
        ///////////////////////////////////////////////////////////////
        public void Start()
        {
            ResLoadMgrFact.Inst().Start();
        }
        public void Shutdown()
        {
            // The running stage is destroyed with no finish callback, so no next stage is loaded,
            // then every registered stage is shut down.
            if (currentStage != null)
                currentStage.Destroy(null);
            foreach (var stage in stageDic.Values)
                stage.Shutdown();
            currentStage = null;
            lastStage = null;
        }
        public StageBase GetStage(EStageType stageType)
        {
            if (!stageDic.ContainsKey((int)stageType))
            {
                LogFact.Inst().Assert(false, "error! unknown stageType =" + stageType);
                return null;
            }
            return stageDic[(int)stageType];
        }

        IEnumerator OpenLoginLoadingPage(EStageType stageType)
        {
            // Waits 0.1 s, opens the login loading page and yields two more frames before
            // switching; GoOnChange gets false here, so no empty scene is loaded for login.
            yield return new WaitForSeconds(0.1f);
            UIPageManager.Instance.OpenPage("Login/UILoginLoadingPage", string.Empty, true);
            yield return null;
            yield return null;
            
            StageBase nextStage = GetStage(stageType);
            if (nextStage == null)
            {
                LogFact.Inst().Assert(false, "error! ChangeStage failed! " + stageType);
                yield break;
            }
            
            if (currentStage == null)
            {
                currentStage = nextStage;
                RunCoroutine.Run(GoOnChange(nextStage, false));
            }
            else
            {
                currentStage.Destroy(delegate()
                {
                    RunCoroutine.Run(GoOnChange(nextStage, false));
                });
            }
        }

        ///////////////////
        public void ChangeStage(EStageType stageType, bool bOpenLoadingPage = true)
        {
            // UI is destroyed for every target except the new guide battle, before the stage
            // lookup, so a failed lookup below still leaves the UI gone.
            if (stageType != EStageType.eStageNewGuideBattle)
                UIManager.Instance.DestoryUI();
            if (stageType == EStageType.eStageLogin)//Login is a special stage
            {
                RunCoroutine.Run(OpenLoginLoadingPage(stageType));
                return;
            }
            if (bOpenLoadingPage)
            {
                UIPageManager.Instance.OpenPage("Loading/UILoadingPage", string.Empty, true);
            }
            StageBase nextStage = GetStage(stageType);
            // By now the loading page may already be open; with no registered stage the method
            // only logs and returns.
            if (nextStage == null)
            {
                if(UnityEngine.Debug.logger.logEnabled)
                    LogFact.Inst().LogError("error! ChangeStage failed! " + stageType);
                return;
            }

            // Because currentStage is set here first, GoOnChange copies it into lastStage, so
            // after the first change lastStage refers to the new stage too.
            if (currentStage == null)
            {
                currentStage = nextStage;
                RunCoroutine.Run(GoOnChange(nextStage, true));
            }
            else
            {
                //从主城出来的时候要判断特效是否是开启的，若开启特效销毁
                if (currentStage.ID == (int)EStageType.eStageMMoBattle && stageType != EStageType.eStageMMoBattle)
                {
                    SceneManager.Instance.transGateHandler.DestoryTransGateEffect();
                }
                // The swap waits for the old stage to invoke this delegate from its Destroy, where
                // scene and asset managers are released.
                currentStage.Destroy(delegate()
                {
                    RunCoroutine.Run(GoOnChange(nextStage, true));
                });
            }
        }
        
        /// <summary>
        /// True only when GoOnChange has just moved from MMO to MMO and a trans gate transfer has
        /// begun; it must be read after lastStage and currentStage are updated.
        /// </summary>
        bool IsTransGateToMMO()
        {
            return lastStage != null && lastStage.ID == (int)EStageType.eStageMMoBattle &&
                currentStage != null && currentStage.ID == (int)EStageType.eStageMMoBattle &&
                SceneManager.Instance.transGateHandler.IsTransBegin;
        }
        
        IEnumerator GoOnChange(StageBase nextStage, bool bLoadEmptyScene)
        {
            lastStage = currentStage;
            currentStage = nextStage;
            isLoading = true;
            // Loading the empty scene in single mode replaces the old scene; it is skipped for
            // login and for MMO-to-MMO gate transfers.
            if (bLoadEmptyScene && !IsTransGateToMMO())
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("empty");
            }
            // The one-second wait sits between the empty scene request and OnPreload, which
            // requests the new stage's resources; StartLoad calls LoadFinish when loading ends.
            yield return new WaitForSeconds(1f);
            currentStage.OnPreload();
            ResLoadMgrFact.Inst().StartLoad(LoadFinish);
        }
        public bool IsLoading()
        {
            return this.isLoading;
        }
        public StageBase GetCurStage()
        {
            return this.currentStage;
        }

        /// <summary>
        /// Returns eNone before any stage is set; otherwise casts the ID back, e.g. ID 4 gives
        /// eStageMMoBattle.
        /// </summary>
        public EStageType GetCurStageType()
        {
            if (null == this.currentStage)
            {
                return EStageType.eNone;
            }

            return (EStageType)this.currentStage.ID;
        }

        public StageBase GetLastStage()
        {
            return this.lastStage;
        }
        ///////////////////
        public void ReFresh(string msg)
        {
            if (currentStage != null)
                currentStage.ReFresh(msg);
        }
        ///////////////////
        private void LoadFinish()
        {
            // The stage is started before isLoading is cleared, then unused assets are unloaded
            // and a GC forced, after the new stage is running.
            if (currentStage == null)
            {
                LogFact.Inst().Assert(false, "error! null == currentStage, why? ");
                return;
            }
            currentStage.Start();
            OnStageStartFin();

            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        private void OnStageStartFin()
        {
            isLoading = false;
        }
    }
}
