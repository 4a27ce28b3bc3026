/*
 * Runs the animated victory screen after a battle and fills it with target stars, hero progress
 * and rewards. Init stores the result type, reads the current battle info from BiographyManager or
 * FubenManager, orders its targets, and starts one of two coroutines by name. The single-player
 * path tweens the background, spawns the winning hero model and victory effect, then reveals one
 * target condition and star at a time before showing goods. About three seconds after the reveal
 * starts it closes the conditions, lists hero and currency gains, and fires m_btnCallBack. The
 * team path skips the stars and shows heroes and all rewards together, plus a type-specific tip
 * when nothing was earned.
 */
using Battle;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI
{
    /// <summary>
    /// Expects its inspector lists to be wired: m_Stars and m_Conds need at least as many entries
    /// as the battle has targets, because they are indexed by target position.
    /// </summary>
    public class UIResultInfo : MonoBehaviour
    {
        public GameObject m_MoEffect;
        public List<GameObject> m_Stars;
        public GameObject m_CondGm;
        public List<CopyConditionCell> m_Conds;
        public UILabel m_GetTileLb;
        public GameObject m_objTextBg;
        public GameObject m_DataGm;
        public UIGrid m_EcomGrid;
        public UIGrid m_HeroGrid;
        public UIGrid m_GoodsGrid;
        public GameObject m_modelAnchor;
        public UITexture m_bg;
        public GameObject m_grid;
        public GameObject m_victoryAnchor;
        /// <summary>
        /// Targets reordered by SortTartget, finished ones first; filled in Init before any
        /// coroutine reads it.
        /// </summary>
        private List<FubenTarget> m_SortTarget;
        private UIResultPageType m_Type;
        private GameObject m_modelAni;
        /// <summary>
        /// Chooses which tip OpenTeamHeroShow shows when the reward list is empty (1, 2 or 3); the
        /// default 0 shows none.
        /// </summary>
        private int m_teamCopyType;
        /// <summary>
        /// Shown as-is only for team copy type 2 when the Ring_Task module is unlocked.
        /// </summary>
        private string m_rewardTipFromServer;
        /// <summary>
        /// Goods icons created hidden by SetRewards or OpenTeamHeroShow and made visible together
        /// by GoodsAni; cleared before each refill.
        /// </summary>
        private List<ItemIcon> m_items = new List<ItemIcon>();
        /// <summary>
        /// Invoked only at the end of OpenHeroShow, so the team path never calls it; may be left
        /// null.
        /// </summary>
        public BtnCallBack m_btnCallBack;
        public GameObject m_starObj;
        public GameObject m_dataBtn;
        public GameObject m_objTeamTip;
        public GameObject m_vipTip;
        public UILabel m_teamTipLb;
        public UILabel m_vipTipLb;
        public GameObject m_objTeamTip2;
        public UILabel m_teamCopyNotopenTip;
        /// <summary>
        /// Hero id of the model built by CreatModel or CreatTeamModel, reused later by
        /// OnVictoryFinfsh.
        /// </summary>
        private int victoryId;

        public delegate void BtnCallBack();
        /// <summary>
        /// Must run after the battle info has been set on the manager matching the type, since it
        /// reads Targets immediately; types other than the three cases start no animation.
        /// </summary>
        public void Init(UIResultPageType type, int teamCopyType = 0, string rewardTip = "")
        {
            m_teamCopyType = teamCopyType;
            m_rewardTipFromServer = rewardTip;
            m_GetTileLb.text = LanguageManager.Instance.GetText("battle_result", "getTitle") + "：";
            this.m_Type = type;
            GameObject ef = UITools.CreatObj("Effect/UI/shenglixingxing_fy");
            ef.gameObject.SetActive(false);                      
            // The coroutines are started by string name, so renaming StartShowFuben or
            // StartShowTeamFuben would stop them from running without a compile error.
            switch (type)
            {
                case UIResultPageType.BIOGRAPHY:
                    FubenBattleInfo info = BiographyManager.Instance.CurFubenBattleInfo;
                    SortTartget(info.Targets);
                    StartCoroutine("StartShowFuben");
                    break;
                case UIResultPageType.FUBEN:
                    FubenBattleInfo fubenInfo = FubenManager.Instance.CurBattleInfo;
                    SortTartget(fubenInfo.Targets);
                    StartCoroutine("StartShowFuben");
                    break;
                case UIResultPageType.MULTIFUBEN:
                    // Team results have no target stars, so the star area is hidden up front.
                    m_starObj.gameObject.SetActive(false);
                    StartCoroutine("StartShowTeamFuben");
                    break;
            }
        }
        /// <summary>
        /// Builds the winning hero model under m_modelAnchor, scales it for UI, plays the victory
        /// animation looping into idle, and plays the hero's win voice.
        /// </summary>
        void CreatModel()
        {
            victoryId = SceneManager.Instance.m_battleEngine.curCopyData;
            // A curCopyData of 0 means no hero was chosen for the result, so the main player's
            // hero is shown.
            if (victoryId == 0)
            {
                victoryId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
            }
            Hero hero = HeroManager.Instance.GetHero(victoryId);
            // When the player does not own that hero, a default hero is built from the main
            // player's hero id instead.
            if (hero == null)
            {
                victoryId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
                hero = HeroManager.Instance.GenerateDefalutHero(victoryId);
            }
            GameObject actor = EquipChangeMgr.Clone().CreateHeroActor(hero, m_modelAnchor, true, null);
            UITools.SetLayer(actor,"UIModel", true);
            actor.transform.localRotation = Quaternion.identity;
            actor.transform.localPosition = Vector3.zero;
            DictHero.Model tmpModel = DictDataManager.Instance.dictHero.GetModel(hero.Id);
            // Scale from the hero dictionary is applied first; SetHeroModelScaleAndPos then
            // applies the result-screen placement.
            Vector3 tmpScale = actor.transform.localScale * tmpModel.scaleInUI;
            actor.transform.localScale = tmpScale;
            UICommon.SetHeroModelScaleAndPos(actor, hero.Id, Hero.HeroModelUseType.Result);

            UITools.FixMaterialBug(actor);
            UITools.PlayAniToOtherAniNoCross(hero.Model.resoureName, actor, UICommon.ui_victory, "idle", WrapMode.Loop);
            // Cleared after use so a later result screen does not show the same hero again.
            SceneManager.Instance.m_battleEngine.curCopyData = 0;
           GameAudioMgr.Inst.PlayHeroSpeakAudio(hero.Id, HeroSpeakSound.BATTLE_WIN, 1f);
        }
        /// <summary>
        /// Has an (name, object) callback signature; rebuilds victoryId's default hero and plays a
        /// single pass of its model animation, without the result-screen scale and position step.
        /// </summary>
        void OnVictoryFinfsh(string name, object gm)
        {
           Hero hero = HeroManager.Instance.GenerateDefalutHero(victoryId);
            GameObject actor = EquipChangeMgr.Clone().CreateHeroActor(hero, m_modelAnchor, true, null);
          UITools.SetLayer(actor, "UIModel", true);
            actor.transform.localRotation = Quaternion.identity;
            actor.transform.localPosition = Vector3.zero;
            DictHero.Model tmpModel = DictDataManager.Instance.dictHero.GetModel(hero.Id);
            Vector3 tmpScale = actor.transform.localScale * tmpModel.scaleInUI;
            actor.transform.localScale = tmpScale;

            UITools.FixMaterialBug(actor);
            UITools.PlayModelAni(hero.Model.resoureName, actor, WrapMode.Once, "idel");
        }
        /// <summary>
        /// Same model setup as CreatModel but always for the main player's hero, with no
        /// curCopyData override and no win voice.
        /// </summary>
        void CreatTeamModel()
        {
            victoryId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
            Hero hero = HeroManager.Instance.GetHero(victoryId);
            if (hero == null)
            {
                victoryId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
                hero = HeroManager.Instance.GenerateDefalutHero(victoryId);
            }
            GameObject actor = EquipChangeMgr.Clone().CreateHeroActor(hero, m_modelAnchor, true, null);
          UITools.SetLayer(actor, "UIModel", true);
            actor.transform.localRotation = Quaternion.identity;
            actor.transform.localPosition = Vector3.zero;
            DictHero.Model tmpModel = DictDataManager.Instance.dictHero.GetModel(hero.Id);
            Vector3 tmpScale = actor.transform.localScale * tmpModel.scaleInUI;
            actor.transform.localScale = tmpScale;
            UICommon.SetHeroModelScaleAndPos(actor, hero.Id, Hero.HeroModelUseType.Result);

            UITools.FixMaterialBug(actor);
            UITools.PlayAniToOtherAniNoCross(hero.Model.resoureName, actor, UICommon.ui_victory, "idle", WrapMode.Loop);
            SceneManager.Instance.m_battleEngine.curCopyData = 0;
        }

        /// <summary>
        /// Waits half a second, then shows team-style hero and reward rows from the biography or
        /// fuben battle info, depending on m_Type.
        /// </summary>
        IEnumerator StartShowMULTIFUBEN()
        {
            yield return new WaitForSeconds(0.5f);
            FubenBattleInfo info = FubenManager.Instance.CurBattleInfo;
            if (m_Type == UIResultPageType.BIOGRAPHY)
            {
                info = BiographyManager.Instance.CurFubenBattleInfo;
            }

            OpenTeamHeroShow(info.PreHeros, info.EndHeros, info.Rewards);
        }

        /// <summary>
        /// Timeline: background at 0, model at 0.3 s, victory effect at 0.5 s, then after one frame
        /// and 0.5 s more the star reveal starts; 3 s after that the conditions close and hero rows
        /// appear.
        /// </summary>
        IEnumerator StartShowFuben()
        {
            OpenBgEffect();
            yield return new WaitForSeconds(0.3f);
            CreatModel();
            yield return new WaitForSeconds(0.2f);
            PlayVictoryEffect();
            yield return 0;
     
            FubenBattleInfo info = FubenManager.Instance.CurBattleInfo;
            if (m_Type == UIResultPageType.BIOGRAPHY)
            {
                info = BiographyManager.Instance.CurFubenBattleInfo;
            }

            yield return new WaitForSeconds(0.5f);
            // Started as its own coroutine rather than awaited, so the 3 s wait below runs
            // alongside it; with three targets the reveal takes about 1.38 s (3 × 0.46) before
            // rewards appear.
            StartCoroutine(OpenStarEffect(info.Rewards));
            yield return new WaitForSeconds(3f);
            CloseCondiAni();           
            OpenHeroShow(info.PreHeros, info.EndHeros, info.Rewards);
        }




        /// <summary>
        /// Team timeline: background, model at 0.3 s, victory effect at 0.5 s, results at 0.7 s.
        /// Init starts this only for MULTIFUBEN, so FubenManager's battle info is the one used.
        /// </summary>
        IEnumerator StartShowTeamFuben()
        {
            OpenBgEffect();
            yield return new WaitForSeconds(0.3f);
            CreatTeamModel();
            yield return new WaitForSeconds(0.2f);
            PlayVictoryEffect();
            FubenBattleInfo info = FubenManager.Instance.CurBattleInfo;
            if (this.m_Type == UIResultPageType.BIOGRAPHY)
            {
                info = BiographyManager.Instance.CurFubenBattleInfo;
            }
            yield return new WaitForSeconds(0.2f);
            OpenTeamHeroShow(info.PreHeros, info.EndHeros, info.Rewards);
        }





        /// <summary>
        /// Rewinds the background tween before playing it so it restarts from the beginning each
        /// time the screen opens.
        /// </summary>
        private void OpenBgEffect()
        {
            UITweener bgTweener = m_bg.GetComponent<UITweener>();
            bgTweener.ResetToBeginning();
            bgTweener.PlayForward();
        }

        /// <summary>
        /// Spawns the victory effect prefab as a child of m_victoryAnchor.
        /// </summary>
        private void PlayVictoryEffect()
        {
            GameObject ge = UITools.CreatObj("Effect/UI/jiesuanjiemianshenglitexiao_fy");
            UITools.AddChildSafe(ge, m_victoryAnchor);
        }

        /// <summary>
        /// Spawns an effect under m_MoEffect and sets its scale to 320 on every axis.
        /// </summary>
        private void OpenMoEffect()
        {
            GameObject ge = UITools.CreatObj("Effect/UI/ui_mo");
            UITools.AddChild(ge, m_MoEffect);
            ge.transform.localScale = new Vector3(320, 320, 320);
        }

        /// <summary>
        /// Shows the condition panel, hides the data panel and all cells, then for each sorted
        /// target spawns a star effect when finished, fills and shows its condition cell, waits
        /// 0.46 s and shows the star slot; goods are shown after the last target.
        /// </summary>
        private IEnumerator OpenStarEffect(List<Reward> rewards)
        {
            m_CondGm.gameObject.SetActive(true);
            m_DataGm.gameObject.SetActive(false);
            ConditionFalse();
            for (int i = 0; i < m_SortTarget.Count; i++)
            {
                if (m_SortTarget[i].IsFinished)
                {
                    GameObject star = UITools.CreatObj("Effect/UI/shenglixingxing_fy");
                    UITools.AddChildSafe(star, m_Stars[i]);
                }
                // Uses the target's BattleOverDecs text, whereas OpenStarCondition uses Desc.
                m_Conds[i].Init(m_SortTarget[i].IsFinished, m_SortTarget[i].BattleOverDecs);
                m_Conds[i].gameObject.SetActive(true);
                yield return new WaitForSeconds(0.46f);
                m_Stars[i].gameObject.SetActive(true);
            }
            SetRewards(rewards);
        }

        /// <summary>
        /// Stable two-pass partition: targets [A unfinished, B finished, C finished] become [B, C,
        /// A], so earned stars fill the first slots in their original order.
        /// </summary>
        private void SortTartget(List<FubenTarget> targets)
        {
            m_SortTarget = new List<FubenTarget>();
            for (int i = 0; i < targets.Count; i++)
            {
                if (targets[i].IsFinished)
                {
                    m_SortTarget.Add(targets[i]);
                }
            }
            for (int i = 0; i < targets.Count; i++)
            {
                if (!targets[i].IsFinished)
                {
                    m_SortTarget.Add(targets[i]);
                }
            }
        }

        /// <summary>
        /// Reveals exactly three star and condition slots 0.3 s apart, so m_Stars and m_Conds need
        /// at least three entries.
        /// </summary>
        private IEnumerator StarAni()
        {
            yield return new WaitForSeconds(0.3f);
            m_Stars[0].gameObject.SetActive(true);
            m_Conds[0].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            m_Stars[1].gameObject.SetActive(true);
            m_Conds[1].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            m_Stars[2].gameObject.SetActive(true);
            m_Conds[2].gameObject.SetActive(true);
        }

        /// <summary>
        /// Fills the condition cells with each target's Desc at once, without stars or delays; the
        /// cells stay hidden after ConditionFalse.
        /// </summary>
        private void OpenStarCondition()
        {
            m_CondGm.gameObject.SetActive(true);
            m_DataGm.gameObject.SetActive(false);
            ConditionFalse();
            for (int i = 0; i < m_SortTarget.Count; i++)
            {
                m_Conds[i].Init(m_SortTarget[i].IsFinished, m_SortTarget[i].Desc);
            }
        }

        /// <summary>
        /// Hides every condition cell, so slots beyond the target count stay hidden during the
        /// reveal.
        /// </summary>
        private void ConditionFalse()
        {
            foreach (CopyConditionCell copyCell in m_Conds)
            {
                copyCell.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Plays each condition cell's close animation, including hidden ones.
        /// </summary>
        private void CloseCondiAni()
        {
            foreach (CopyConditionCell copyCell in m_Conds)
            {
                copyCell.AniClose();
            }
        }

        /// <summary>
        /// Shows the data panel, rebuilds one HeroInfoCell per hero pairing before and after the
        /// battle, adds currency rewards, then fires the button callback.
        /// </summary>
        private void OpenHeroShow(List<Hero> preHeros, List<Hero> CurHeros, List<Reward> rewards)
        {
            m_DataGm.gameObject.SetActive(true);
            UITools.CleanParentChlid(m_HeroGrid.gameObject);

            for (int i = 0; i < preHeros.Count; i++)
            {
                // Heroes are paired by index; at the first index where either list has no hero a
                // warning is logged and no further cells are added.
                Hero pre_hero = ((preHeros.Count <= i) ? null : preHeros[i]);
                Hero now_hero = ((CurHeros.Count <= i) ? null : CurHeros[i]);
                GameObject cell = UITools.CreatObj("UI/Pages/BattleResult/HeroInfoCell");
                if (pre_hero == null || now_hero == null)
                {
                    LogFact.Inst().LogWarning("error! pre or now Hero==null;");
                    break;
                }
                cell.GetComponent<HeroInfoCell>().Init(pre_hero, now_hero);
                UITools.AddChild(cell.gameObject, m_HeroGrid.gameObject);
            }
            m_HeroGrid.enabled = true;
            m_HeroGrid.Reposition();

            UITools.CleanParentChlid(m_EcomGrid.gameObject);

            // Only Player-class rewards go here; Goods rewards are placed by SetRewards.
            foreach (Reward reward in rewards)
            {
                if (reward.ClassId == (int)DictClassEnum.Player)
                {
                    NorGetEcomCell ecomCell = UICommon.CreatEcomCell(reward);
                    UITools.AddChildSafe(ecomCell.gameObject, m_EcomGrid.gameObject);
                }
            }
            m_EcomGrid.enabled = true;
            m_EcomGrid.Reposition();
            SetBtn();
        }

        /// <summary>
        /// Rebuilds the goods grid from Goods-class rewards only, with each icon at 0.9 scale and
        /// tips enabled, then lays the grid out and reveals the icons.
        /// </summary>
        private void SetRewards(List<Reward> rewards)
        {
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_items.Clear();
            m_GoodsGrid.gameObject.SetActive(true);
            foreach (Reward rd in rewards)
            {
                if (rd.ClassId == (int)DictClassEnum.Goods)
                {
                    ItemIcon ic = IconFact.CreateItemIcon(rd, true);
                    UITools.AddChildSafe(ic.gameObject, m_GoodsGrid.gameObject);
                    // Icons stay hidden until GoodsAni so the grid is laid out before any of them
                    // appear.
                    ic.gameObject.SetActive(false);                      
                    m_items.Add(ic);
                    ic.SetShowGoodsTip();
                    ic.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                }
            }
            m_GoodsGrid.enabled = true;
            m_GoodsGrid.Reposition();
            StartCoroutine("GoodsAni");
        }


        private void SetBtn()
        {
            if (m_btnCallBack != null)
            {
                m_btnCallBack();
            }
        }

        /// <summary>
        /// Activates every stored icon in the same frame, then ends after one yield.
        /// </summary>
        IEnumerator GoodsAni()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                m_items[i].gameObject.SetActive(true);
            }
            yield return 0;
        }

        /// <summary>
        /// Team counterpart of OpenHeroShow plus SetRewards: hides the conditions and data button,
        /// rebuilds hero, currency and goods grids in one pass, and shows a tip chosen by
        /// m_teamCopyType when there are no rewards.
        /// </summary>
        private void OpenTeamHeroShow(List<Hero> preHeros, List<Hero> CurHeros, List<Reward> rewards)
        {
            m_CondGm.gameObject.SetActive(false);
            m_DataGm.gameObject.SetActive(true);
            m_dataBtn.SetActive(false);
            UITools.CleanParentChlid(m_HeroGrid.gameObject);

            for (int i = 0; i < preHeros.Count; i++)
            {
                Hero pre_hero = ((preHeros.Count <= i) ? null : preHeros[i]);
                Hero now_hero = ((CurHeros.Count <= i) ? null : CurHeros[i]);
                GameObject cell = UITools.CreatObj("UI/Pages/BattleResult/HeroInfoCell");
                if (pre_hero == null || now_hero == null)
                {
                    LogFact.Inst().LogWarning("error! pre or now Hero==null;");
                    break;
                }
                cell.GetComponent<HeroInfoCell>().Init(pre_hero, now_hero);
                UITools.AddChild(cell.gameObject, m_HeroGrid.gameObject);
            }
            m_HeroGrid.enabled = true;
            m_HeroGrid.Reposition();

            UITools.CleanParentChlid(m_EcomGrid.gameObject);
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_items.Clear();
            m_GoodsGrid.gameObject.SetActive(true);
            foreach (Reward reward in rewards)
            {
                if (reward.ClassId == (int)DictClassEnum.Player)
                {
                    NorGetEcomCell ecomCell = UICommon.CreatEcomCell(reward);
                    UITools.AddChildSafe(ecomCell.gameObject, m_EcomGrid.gameObject);
                }

                if (reward.ClassId == (int)DictClassEnum.Goods)
                {
                    ItemIcon ic = IconFact.CreateItemIcon(reward, true);
                    UITools.AddChildSafe(ic.gameObject, m_GoodsGrid.gameObject);
                    ic.gameObject.SetActive(false);
                    m_items.Add(ic);
                    ic.SetShowGoodsTip();
                    ic.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                }
            }
            m_vipTipLb.text = LanguageManager.Instance.GetText("battle_result", "vipTip");
            // Tips appear only for an empty reward list: 1 shows the team tip with the VIP tip if
            // Team_Copy is unlocked and the second tip otherwise; 2 depends on Ring_Task; 3 shows
            // the union tip without the VIP tip.
            if (rewards.Count == 0)
            {
                switch (m_teamCopyType)
                {
                    case 1:
                        //组队副本
                        if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Team_Copy))
                        {
                            m_vipTip.SetActive(true);
                            m_objTeamTip.SetActive(true);
                            m_teamTipLb.text = LanguageManager.Instance.GetText("battle_result", "teamTip2");
                        }
                        else
                        {
                            m_teamCopyNotopenTip.text = LanguageManager.Instance.GetText("battle_result", "teamTip");
                            m_objTeamTip2.SetActive(true);
                        }
                        break;
                    case 2:

                        if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Ring_Task))
                        {
                            // The text passed to Init as rewardTip is shown here unchanged.
                            m_teamCopyNotopenTip.text = m_rewardTipFromServer;
                            m_objTeamTip2.SetActive(true);
                        }
                        else
                        {
                            m_objTeamTip.SetActive(true);
                            m_vipTip.SetActive(false);
                            m_teamTipLb.text = LanguageManager.Instance.GetText("ringTask", "battleResultTip2");
                        }
                        break;
                    case 3:
                        m_objTeamTip.SetActive(true);
                        m_vipTip.SetActive(false);
                        m_teamTipLb.text = LanguageManager.Instance.GetText("union", "battleResultTip");
                        break;

                }
                
            }
            // With zero rewards the reward title and its text background are hidden, leaving only
            // the tip.
            m_objTextBg.SetActive(!(0 == rewards.Count));
            m_GetTileLb.gameObject.SetActive(!(0 == rewards.Count));
            m_EcomGrid.enabled = true;
            m_EcomGrid.Reposition();

            m_GoodsGrid.enabled = true;
            m_GoodsGrid.Reposition();

            StartCoroutine("GoodsAni");
        }


    }
}
