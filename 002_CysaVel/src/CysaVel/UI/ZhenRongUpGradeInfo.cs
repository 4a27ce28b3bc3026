/*
 * Drives a hero's level-up panel. It shows the current and next level, the exp bar and six
 * exp-goods items, and it runs a one-key level up. showHero is the hero being displayed, which
 * ZhenRongUpItem replaces with locally advanced copies while goods are held. showHeroLv is the
 * level last drawn by RefreshInfo. The one-key path snapshots fight power and 32 attributes before
 * the HeroManager call so that the callback can show only the gains.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    // 升级信息
    public class ZhenRongUpGradeInfo : MonoBehaviour
    {
        public UILabel m_currentLv;
        public UILabel m_upLv;
        public UISlider m_ExpSlider;
        public UILabel m_SliderLb;
        public UILabel m_UnderLb;
        public List<ZhenRongUpItem> m_upItems;

        int m_UseGoodId;
        int m_UseGoodNum;
        public UILabel m_oneKeyBtnLb;
        public Hero preHero;
        public Hero showHero;
        public int showHeroLv;

        public void Init(Hero hero)
        {
            showHero = hero;
            m_UnderLb.text = LanguageManager.Instance.GetText("zhenRong", "playerleveldecs");
            RefreshInfo(hero,false);
            m_oneKeyBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "oneKeyLevelBtn");
            List<int> goodsId = GoodsManager.Instance.GetHeroExpGoods(true);
            // Exactly six items are initialised from the first six ids, so both the goods list and
            // m_upItems need at least six entries.
            for (int index = 0; index < 6; index++)
            {
                m_upItems[index].Init(goodsId[index], hero);
            }
        }

        public void RefreshInfo(Hero hero, bool needUpEffect)
        {
            showHeroLv = hero.Level;
            m_currentLv.text = LanguageManager.Instance.GetText("common", "level") + hero.Level;
            // When the next level would pass the maximum, the max-level text replaces the
            // next-level label; with a max of 60 at level 60, 61 > 60 applies.
            if (hero.GetMaxLevel() < hero.Level + 1)
            {
                m_upLv.text = LanguageManager.Instance.GetText("CommonLangue", "manlevle");
            }
            else
            {
                m_upLv.text = LanguageManager.Instance.GetText("common", "level") + (hero.Level + 1);
            }
            // Ratio of current exp to the exp needed for the next level, for example 300 / 1200 =
            // 0.25.
            m_ExpSlider.value = (float)hero.LevelExp / (float)hero.GetLevelUpNeedExp(hero.Level + 1);
            m_SliderLb.text = hero.LevelExp + "/" + hero.GetLevelUpNeedExp(hero.Level + 1);
            if (needUpEffect)
            {
                GameAudioMgr.Inst.Play("heroLvUp");
                UpEffect();
            }
        }

        void UpEffect()
        {
            // Nothing plays when the main page is not found.
            ZhenRongMainPage main = (UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage")) as ZhenRongMainPage;
            if (main != null)
            {
                main.OpenEffect(ZhenRongMainPage.ShowInfo.UPLEVEL);
            }
        }

        /// <summary>
        /// 刷新主界面信息
        /// </summary>
        /// <param name="hero"></param>
        public void RefreshMainInfo(Hero hero,bool isRfreshPower = true)
        {
            var p = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage");
            if (p != null)
            {
                p.GetComponent<ZhenRongMainPage>().RefreshHeroInfo(hero,false,isRfreshPower);
            }
        }

        /// <summary>
        /// 一键升级
        /// </summary>
        public void OnOneKeyLevelUp()
        {
            // Snapshot layout: index 0 holds base fight power, and indices 1 to 32 hold attributes
            // 0 to 31. HeroManager returns it to the callback as customObj, which reads it back
            // with the same offset.
            List<double> oldV = new List<double>();
            oldV.Add(showHero.FightPower.BaseValue);
            for (int i = 0; i < 32; i++)
            {
                oldV.Add(showHero.GetHeroAttribute((AttributeEnum)i).Value);
            }
            HeroManager.Instance.LevelUp(showHero, HeroUpCallBack,oldV);          
        }

        private void HeroUpCallBack(int errorCode, Hero hero, object extraObj, object customObj)
        {
            // On success: a power box compares old and new power, the main page shows the
            // attribute gains, the panel refreshes with the level-up effect, and every item
            // rereads its goods count.
            if (errorCode == 0)
            {
                var p = customObj as List<double>;
                BoxManager.intance.CreatPowerShowBox((int)p[0], hero.FightPower.BaseValue);
                List<Attribute> updatelist = new List<Attribute>();
                for (int i = 0; i < 32; i++)
                {
                    // Only increases are kept; an attribute going from 120 to 150 adds a 30 entry,
                    // and a drop adds nothing.
                    double a = hero.GetHeroAttribute((AttributeEnum)i).Value - p[i+1];
                    if (a > 0)
                    {
                        Attribute at = new Attribute((AttributeEnum)i, a);
                        updatelist.Add(at);
                    }
                }
                ZhenRongMainPage zh = (UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage")) as ZhenRongMainPage;
                zh.OpenAtrShowEffect(updatelist);
                RefreshInfo(hero, true);
                RefreshMainInfo(hero,true);
                for (int i = 0; i < m_upItems.Count; i++)
                {
                    m_upItems[i].RefreshAfterBuy();
                }
            }
            else if (errorCode == 69523)
            {
                if (showHero.GetMaxLevel() <= showHeroLv)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "HeroIsMax"));
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unPlayerLvLimit"));
                }
            }
            else
            {
                // Any other code is logged under its enum name.
                LogFact.Inst().LogError("one key level up Unknown error code: " + (DictNetErrorEnum)errorCode);
            }
        }
    }
}
