/*
 * Shows the outcome of a break-through battle. InitSucceedResult reads the win flag from
 * BreakThroughManager, shows the win or fail view and plays the matching sound. It then fills the
 * point breakdown, staggers the star effects, and shows the team icons and a victory-posing model
 * of the main hero. InitFailResult shows the loss view with its own texts instead. Both fill the
 * grid of four power-up suggestion cells. Every button returns to the MMO scene. After a win, the
 * continue button first requests the next level. The power-up buttons record which page to open
 * next when that module is unlocked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace CysaVel.UI
{
    public class UIFourHolesChallengeResultPage : UIPage
    {
        public UIGrid m_heroGrid;

        public UIGrid m_upPowerGrid;

        public UIGrid m_SucceedGrid;

        /// <summary>
        /// One object per star slot; SetSuccessEffect fills the first Star entries, so the list
        /// needs at least that many.
        /// </summary>
        public List<UnityEngine.GameObject> m_SucceedStars;

        public UILabel m_upTxt;

        public UnityEngine.GameObject m_heroModel;

        public UILabel m_BasePointTitle;

        public UILabel m_StarAddTitle;

        public UILabel m_GetPointTitle;

        public UILabel m_BasePoint;

        public UILabel m_StarAdd;

        public UILabel m_GetPoint;

        public UnityEngine.GameObject m_SucceedEffect;

        public UnityEngine.GameObject m_FailEffect;

        public UILabel m_leaveLb;

        public UILabel m_continueLb;

        public UnityEngine.GameObject m_winObj;

        public UnityEngine.GameObject m_failObj;

        public UIFourHolesChallengeResultPage()
        {
        }

        /// <summary>
        /// Star is the star count earned and must be at least 1, since it indexes PointPlus at Star
        /// - 1. Points are BasePoint × PointPlus[Star - 1] × (1 + VIP bonus), truncated: base 100,
        /// multiplier 1.5 and bonus 0.2 give 180. The VIP bonus comes from the
        /// BreakThroughPointExtra VIP right, indexed by the player's VIP level.
        /// </summary>
        public void InitSucceedResult(BreakThroughPointStar starInfo, int Star)
        {
            this.IsShowSucceed(BreakThroughManager.Instance.BattleInfo.IsWin);
            if (BreakThroughManager.Instance.BattleInfo.IsWin)
            {
                GameAudioMgr.Inst.Play("copy_victory");
            }
            else
            {
                GameAudioMgr.Inst.Play("copy_fail");
            }
            this.m_BasePointTitle.text = LanguageManager.Instance.GetText("breakThrough", "basePoint");
            this.m_StarAddTitle.text = LanguageManager.Instance.GetText("breakThrough", "starReward");
            this.m_GetPointTitle.text = LanguageManager.Instance.GetText("breakThrough", "getPoint");
            this.m_BasePoint.text = starInfo.BasePoint.ToString();
            DictVipRight.Model model = DictDataManager.Instance.dictVipRight.GetModel((int)DictVipRightEnum.BreakThroughPointExtra);
            float f = Convert.ToFloat(model.vipParams[UserManager.Instance.CurPlayer.VipLevel]);
            this.m_StarAdd.text = starInfo.PointPlus[Star - 1].ToString();
            // The VIP bonus appears only in this total, not in the star multiplier label above.
            int point = (int)((float)starInfo.BasePoint * starInfo.PointPlus[Star - 1] * (1f + f));
            this.m_GetPoint.text = point.ToString();
            this.m_continueLb.text = LanguageManager.Instance.GetText("breakThrough", "continueToChallenge");
            this.InitContinueText();
            this.SetSuccessEffect(Star);
            this.InitWinHeroIcon();
            this.WinHeroModel();
        }

        /// <summary>
        /// Attaches the win effect, then for each earned star attaches a star effect to its slot,
        /// hides the slot and schedules it to reappear through OpenStar.
        /// </summary>
        private void SetSuccessEffect(int star)
        {
            UnityEngine.GameObject inst = UITools.CreatEffect("jiesuanjiemianshenglitexiao_fy", 0f);
            UITools.AddChild(inst, this.m_SucceedEffect);
            for (int i = 0; i < star; i++)
            {
                UnityEngine.GameObject starEffect = UITools.CreatEffect("shenglixingxing_fy", 0f);
                UITools.AddChildSafe(starEffect, this.m_SucceedStars[i]);
                this.m_SucceedStars[i].SetActive(false);
                base.StartCoroutine(this.OpenStar(i));
            }
        }

        private IEnumerator OpenStar(int i)
        {
            // The delay grows with the index: 0.2 s for the first star, 0.4 s for the second, 0.6
            // s for the third.
            yield return new WaitForSeconds((float)i * 0.2f + 0.2f);
            this.m_SucceedStars[i].SetActive(true);
            yield break;
        }

        /// <summary>
        /// Adds an icon for each hero id in the team's values, then shifts the grid's x by team
        /// size: 22.5 for two or four heroes, 45 for one or three. Any other size keeps the current
        /// x.
        /// </summary>
        private void InitWinHeroIcon()
        {
            Dictionary<int, int> team = BreakThroughManager.Instance.CurInfo.Team;
            foreach (KeyValuePair<int, int> entry in team)
            {
                Hero hero = HeroManager.Instance.GetHero(entry.Value);
                HeroIcon heroIcon = IconFact.CreateHeroIcon(hero, null);
                UITools.AddChild(heroIcon.gameObject, this.m_heroGrid.gameObject);
            }
            this.m_heroGrid.enabled = true;
            this.m_heroGrid.Reposition();
            Vector3 localPosition = this.m_heroGrid.transform.localPosition;
            if (team.Count == 2 || team.Count == 4)
            {
                this.m_heroGrid.transform.localPosition = new Vector3(22.5f, localPosition.y, localPosition.z);
            }
            if (team.Count == 1 || team.Count == 3)
            {
                this.m_heroGrid.transform.localPosition = new Vector3(45f, localPosition.y, localPosition.z);
            }
        }

        /// <summary>
        /// Builds the battle's main player hero under m_heroModel on the UIModel layer and resets
        /// its rotation and position. It scales the hero by scaleInUI and the result-screen
        /// settings, then plays the victory animation followed by a looping idle.
        /// </summary>
        private void WinHeroModel()
        {
            int heroId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
            Hero hero = HeroManager.Instance.GetHero(heroId);
            UnityEngine.GameObject heroActor = EquipChangeMgr.Clone().CreateHeroActor(hero, this.m_heroModel, true, null);
            UITools.SetLayer(heroActor, "UIModel", true);
            heroActor.transform.localRotation = UnityEngine.Quaternion.identity;
            heroActor.transform.localPosition = UnityEngine.Vector3.zero;
            DictHero.Model model = DictDataManager.Instance.dictHero.GetModel(hero.Id);
            UnityEngine.Vector3 localScale = heroActor.transform.localScale * model.scaleInUI;
            heroActor.transform.localScale = localScale;
            UICommon.SetHeroModelScaleAndPos(heroActor, hero.Id, Hero.HeroModelUseType.Result);
            UITools.FixMaterialBug(heroActor);
            UITools.PlayAniToOtherAniNoCross(hero.Model.resoureName, heroActor, UICommon.ui_victory, "idle", WrapMode.Loop);
        }

        /// <summary>
        /// Shows the loss view regardless of the battle flag, with its own texts, sound and fail
        /// effect.
        /// </summary>
        public void InitFailResult()
        {
            this.IsShowSucceed(false);
            this.m_leaveLb.text = LanguageManager.Instance.GetText("breakThrough", "clickToLeave");
            this.m_upTxt.text = LanguageManager.Instance.GetText("breakThrough", "canUpPower");
            GameAudioMgr.Inst.Play("copy_fail");
            this.InitContinueText();
            this.SetFailEffect();
        }

        private void InitContinueText()
        {
            // Creates four cells, passing each index 0 to 3 as the NeedUpType the cell offers.
            for (int i = 0; i < 4; i++)
            {
                UIResultFailedUpCell upCell = UITools.CreatObj("UI/Pages/BattleResult/UIResultFailedUpCell").GetComponent<UIResultFailedUpCell>();
                upCell.Init((NeedUpType)i, UIResultPageType.NONE);
                UITools.AddChild(upCell.gameObject, this.m_upPowerGrid.gameObject);
                this.openUpCellAnim(i);
            }
            this.m_upPowerGrid.enabled = true;
            this.m_upPowerGrid.Reposition();
        }
        private IEnumerator openUpCellAnim(int i)
        {
            yield return new WaitForSeconds((float)i * 0.2f + 0.2f);
            Transform cell = this.m_upPowerGrid.GetChild(i);
            cell.gameObject.SetActive(true);
            yield break;
        }

        private void SetFailEffect()
        {
            UnityEngine.GameObject inst = UITools.CreatEffect("jiesuanjiemianshibaitexiao_fy", 0f);
            UITools.AddChildSafe(inst, this.m_FailEffect);
        }

        private void IsShowSucceed(bool IsSucceed)
        {
            this.m_winObj.SetActive(IsSucceed);
            this.m_failObj.SetActive(!IsSucceed);
        }

        /// <summary>
        /// A won battle first requests the next level and leaves only when the callback reports
        /// success; a lost battle leaves at once. Both paths close the page, return to the MMO
        /// scene and record BREAKTHROUGH with UIPageNeedOpenManager.
        /// </summary>
        public void OnClickContinue()
        {
            if (BreakThroughManager.Instance.BattleInfo.IsWin)
            {
                BreakThroughManager.Instance.EnterNextLevel(new LogicDelegate(this.OnClickContinueCallBack), null);
            }
            else
            {
                this.Close();
                SceneManager.Instance.BackToMmoScene();
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BREAKTHROUGH, null, false);
            }
        }

        /// <summary>
        /// On an error code the page stays open and the scene does not change.
        /// </summary>
        public void OnClickContinueCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.Close();
                SceneManager.Instance.BackToMmoScene();
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BREAKTHROUGH, null, false);
            }
        }

        /// <summary>
        /// Records the hero page only when the HERO module is unlocked, but returns to the MMO
        /// scene either way; UpHero and UpSkill follow the same pattern with their own module and
        /// target.
        /// </summary>
        public void GetHero()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.GETHERO, null, false);
            }
            SceneManager.Instance.BackToMmoScene();
        }

        public void UpHero()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO, null, false);
            }
            SceneManager.Instance.BackToMmoScene();
        }

        public void UpSkill()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POWER_UP))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPSKILL, null, false);
            }
            SceneManager.Instance.BackToMmoScene();
        }

        enum m_NeedUpType
        {
            NONE = -1,
            GETHERO = 0,
            UPHERO = 1,
            UPSKILL = 2,
            UPHORSE = 3,
            COUNT = 4,
        }
    }
}
