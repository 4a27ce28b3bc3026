/*
 * Drives the detail panel beside the level list, switching between a level-up view and a
 * star-change view. Init loads the hero, builds one state object per mode and keeps the page's
 * callback. Refresh picks the mode by comparing the chosen level with the hero's current
 * help-fight level, hands the state this panel, the level info and the hero's HelpFight, and lets
 * it fill the panel. The states write into this panel's public labels and grid and call
 * RefreshOtherText for the shared text. On button click they send the request with
 * OnLevelUpCallback or OnStarChangeCallback, which report success to the page as true or false.
 * Init must run before Refresh, and Refresh before OnButtonClick, because states and currentState
 * are only set there.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace CysaVel.UI
{
    public class UIHelpFightLevelUpDetail:MonoBehaviour
    {
        public UILabel labTitle;
        public UILabel labHp;
        public UILabel labAtk;
        public UILabel labPhyDef;
        public UILabel labMgcDef;
        public UILabel labHelpLevelTit;
        public UILabel labHelpLevelVal;
        public UILabel labStarAmount;
        public UILabel labLevelAttrTit;
        public UILabel labLevelAttrVal;
        public UILabel labHelpStarAttrTit;
        public UILabel labStarAttrVal;
        public UILabel labbtnOperation;
        public UILabel labCost;
        public UILabel labStarDetail;

        public PerfectionStars starBar;
        public GameObject objStarDetail;
        public GameObject effectAnchor;
        public UIGrid grid;
        public AnimationCurve animCurve;
        #region private members
        private int m_heroId;
        private Hero m_hero;
        /// <summary>
        /// The state Refresh chose last; null until the first Refresh.
        /// </summary>
        private IUIHelpFightLevelUpState currentState;
        /// <summary>
        /// One reusable state per mode, made once in Init and re-initialized on each Refresh.
        /// </summary>
        private Dictionary<EUIHELPFIGHTLEVELSTATE, IUIHelpFightLevelUpState> states;
        /// <summary>
        /// The page's callback, given true after a successful level-up and false after a successful
        /// star change.
        /// </summary>
        private Void_Bool m_OnLevelUpOrStarChangeCallback = null;
        private TweenAlpha tAlpha = null;
        #endregion
        #region exposed methods
        public void Init(int heroId, Void_Bool OnLevelUpOrStarChangeCallback)
        {
            m_heroId = heroId;
            m_hero = HeroManager.Instance.GetHero(m_heroId);
            states = new Dictionary<EUIHELPFIGHTLEVELSTATE, IUIHelpFightLevelUpState>();
            states.Add(EUIHELPFIGHTLEVELSTATE.LEVELUP, new UIHelpFightLevelUpDetailLvUp());
            states.Add(EUIHELPFIGHTLEVELSTATE.STARCHANGE, new UIHelpFightLevelUpDetailXiLian());
            m_OnLevelUpOrStarChangeCallback = OnLevelUpOrStarChangeCallback;

            //init static text
            InitStaticText();
        }

        public void Refresh(int level)
        {
            // Returns without change when the hero id did not resolve to a hero.
            if (m_hero == null)
            {
                return;
            }
            // Levels above the current one are built fresh from their number and use the level-up
            // view; levels already reached come from LevelInfoList and use the star-change view.
            if (m_hero.HelpFight.Level.Level < level)
            {
                HelpFightLevelInfo selectedLevel = new HelpFightLevelInfo(level);
                ChangeState(EUIHELPFIGHTLEVELSTATE.LEVELUP);
                currentState.Init(this, selectedLevel, m_hero.HelpFight);
            }
            else
            {
                // Levels are 1-based and the list is 0-based: level 3 is LevelInfoList[2].
                HelpFightLevelInfo selectedLevel = m_hero.HelpFight.Level.LevelInfoList[level - 1];
                ChangeState(EUIHELPFIGHTLEVELSTATE.STARCHANGE);
                currentState.Init(this, selectedLevel, m_hero.HelpFight);
            }
            currentState.RefreshUI();
        }
        #endregion

        #region private methods
        private void ChangeState(EUIHELPFIGHTLEVELSTATE state)
        {
            // An unknown state leaves the previous currentState in place.
            if (states.ContainsKey(state))
            {
                currentState = states[state];
            }
        }

        private void InitStaticText()
        {
            labHelpLevelTit.text = LanguageManager.Instance.GetText("HelpFight", "helpLevel");
            labStarAmount.text = LanguageManager.Instance.GetText("HelpFight", "starAmount");
            labLevelAttrTit.text = LanguageManager.Instance.GetText("HelpFight", "levelAttr");
            labHelpStarAttrTit.text = LanguageManager.Instance.GetText("HelpFight", "starAttr");
            labCost.text = LanguageManager.Instance.GetText("HelpFight", "levelUpCost");
        }
        #endregion


        #region retrive dymatic text
        /// <summary>
        /// share the same logic
        /// </summary>
        public void RefreshOtherText()
        {
            // Shows the hero's current level ratio with its min-max range and the star ratio, then
            // attributes combined from the LEVEL and STAR modules.
            labLevelAttrVal.text = string.Format("{0} ({1}-{2})", HelpFight.GetRatioText(m_hero.HelpFight.Level.Ratio), HelpFight.GetRatioText(m_hero.HelpFight.Level.RatioMin), HelpFight.GetRatioText(m_hero.HelpFight.Level.RatioMax));
            labStarAttrVal.text = string.Format("{0}", HelpFight.GetRatioText(m_hero.HelpFight.Star.Ratio));
            Attribute attrHp = m_hero.HelpFight.GetAttribute(AttributeEnum.Hp, EHeroHelpFightModule.LEVEL, EHeroHelpFightModule.STAR);
            labHp.text = string.Format("[BEB38E]{0}:[-]    {1}", attrHp.Text, attrHp.ValueString);
            // Only one attack row is shown: magic attack for magic heroes, and physical attack for
            // every other attack type.
            if (m_hero.AttackType == AttackEnum.Magic)
            {
                Attribute attrMagAtk = m_hero.HelpFight.GetAttribute(AttributeEnum.MagicAttack, EHeroHelpFightModule.LEVEL, EHeroHelpFightModule.STAR);
                labAtk.text = string.Format("[BEB38E]{0}:[-]    {1}", attrMagAtk.Text, attrMagAtk.ValueString);
            }
            else
            {
                Attribute attrPhyAtk = m_hero.HelpFight.GetAttribute(AttributeEnum.PhysicsAttack, EHeroHelpFightModule.LEVEL, EHeroHelpFightModule.STAR);
                labAtk.text = string.Format("[BEB38E]{0}:[-]    {1}", attrPhyAtk.Text, attrPhyAtk.ValueString);
            }
            Attribute attrPhyDef = m_hero.HelpFight.GetAttribute(AttributeEnum.PhysicsDefence, EHeroHelpFightModule.LEVEL, EHeroHelpFightModule.STAR);
            labPhyDef.text = string.Format("[BEB38E]{0}:[-]    {1}", attrPhyDef.Text, attrPhyDef.ValueString);
            Attribute attrMagDef = m_hero.HelpFight.GetAttribute(AttributeEnum.MagicDefence, EHeroHelpFightModule.LEVEL, EHeroHelpFightModule.STAR);
            labMgcDef.text = string.Format("[BEB38E]{0}:[-]    {1}", attrMagDef.Text, attrMagDef.ValueString);
            labStarDetail.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "starTipsAmount"), m_hero.HelpFight.Star.TotalStar);
        }

        #endregion
        #region UI event's response
        public void OnButtonClick()
        {
            // Forwarded to the state chosen by the last Refresh, so the button means level up or
            // star change depending on the selected level.
            currentState.OnButtonClick();
        }

        public void OnStarClick()
        {
            // Same fade as the level rows: show the detail, reset any running tween, fade from 1
            // to 0 over 3 seconds, then hide it.
            if (objStarDetail)
            {
                objStarDetail.SetActive(true);
                if (tAlpha != null)
                {
                    tAlpha.ResetToBeginning();
                }
                tAlpha = TweenAlpha.Begin(objStarDetail, 3f, 0);
                if (animCurve != null)
                {
                    tAlpha.animationCurve = animCurve;
                }
                tAlpha.from = 1;
                tAlpha.AddOnFinished(new EventDelegate(delegate()
                {
                    objStarDetail.SetActive(false);
                }));
            }
        }

        public void OnLevelUpCallback(int errorCode, object extraObj, object customObj)
        {
            // Only error code 0 reaches the page; other codes return without calling it.
            if (errorCode == 0)
            {
                if (m_OnLevelUpOrStarChangeCallback != null)
                {
                    m_OnLevelUpOrStarChangeCallback(true);
                }
            }
        }

        public void OnStarChangeCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (m_OnLevelUpOrStarChangeCallback != null)
                {
                    m_OnLevelUpOrStarChangeCallback(false);
                }
            }
        }
        #endregion
    }
}
