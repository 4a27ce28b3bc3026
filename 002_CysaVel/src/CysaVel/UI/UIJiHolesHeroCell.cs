/*
 * Shows one opponent player for the point-scoring level. It displays a difficulty sprite chosen by
 * position, the captain hero's model, the power, star-rate and base-point labels, and a positional
 * glow effect. Init needs the player and the star entry, because InitText reads both. The first
 * model build defers particle scaling by one frame, and later rebuilds scale immediately. The
 * fight and challenge handlers pass the player's Uid on to the show-hero page and the battle
 * request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Battle;

namespace CysaVel.UI
{
    public class UIJiHolesHeroCell : MonoBehaviour
    {
        /// <summary>
        /// The sprite is picked by the index in Init.
        /// </summary>
        public UISprite m_LevelValue;
        public GameObject m_HeroModel;

        public UILabel m_PowerTitle ;
        public UILabel m_PowerCount;

        public UILabel m_StarTitle;
        public UILabel m_StarCount;


        public UILabel m_JifenTitle;
        public UILabel m_JifenCount;

        public GameObject m_Effect;
        SpinWithMouse spinComp;
        PreviewPlayerSimple m_Player;
        BreakThroughPointStar m_StarInfo;
        /// <summary>
        /// Stays true until the first RefreshHeroModel call, which alone defers the particle
        /// scaling.
        /// </summary>
        bool m_firstParticleScale = true;

        /// <summary>
        /// Indexes 1, 2 and 3 pick a difficulty sprite, and any other value keeps the prefab's
        /// sprite. m_Player and m_StarInfo must be stored first, because the later steps read them.
        /// </summary>
        public void Init(PreviewPlayerSimple player, BreakThroughPointStar starInfo, int index)
        {
            m_Player = player;
            m_StarInfo = starInfo;
            switch (index)
            {
                case 1:
                    m_LevelValue.spriteName = "sidifadong_img_jiandan";
                    break;
                case 2:
                    m_LevelValue.spriteName = "sidifadong_img_putong";
                    break;
                case 3:
                    m_LevelValue.spriteName = "sidifadong_img_kunnan";
                    break;
                default:
                    break;
            }
            m_LevelValue.MakePixelPerfect();
            //英雄
            Hero hero = HeroManager.Instance.GenerateDefalutHero(m_Player.CaptainHeroId);
            RefreshHeroModel(hero);
            //文字信息
            InitText();
            //光效
            InitEffect(index);
        }

        /// <summary>
        /// Indexes 1 to 3 each map to their own effect prefab, and the effect is parented under
        /// m_Effect.
        /// </summary>
        public void InitEffect(int index)
        {
            string effectName = string.Empty;
            switch(index)
            {
                case 1:
                    effectName = "jitifadong_fy";
                    break;
                case 2:
                    effectName = "jitifadong01_fy";
                    break;
                case 3:
                    effectName = "jitifadong02_fy";
                    break;
            }
            GameObject effect = UITools.CreatEffect(effectName,0);
            UIPanel  panel = GetComponentInParent<UIPanel>();
            UITools.AddChildSafe(effect, m_Effect);
        }

        public void InitText()
        {
            // Values come from the player and the star entry. Each title is a localised word
            // followed by a separately localised colon.
            m_PowerCount.text = m_Player.FightPower.ToString();
            m_StarCount.text = m_StarInfo.StarPlus.ToString();
            m_JifenCount.text = m_StarInfo.BasePoint.ToString();

            m_PowerTitle.text = LanguageManager.Instance.GetText("zhenRong", "fight") + LanguageManager.Instance.GetText("symbol", ":");
            m_StarTitle.text = LanguageManager.Instance.GetText("breakThrough", "starRate") + LanguageManager.Instance.GetText("symbol", ":");
            m_JifenTitle.text = LanguageManager.Instance.GetText("breakThrough", "basePoint") + LanguageManager.Instance.GetText("symbol", ":");
        }

        /// <summary>
        /// Old children of m_HeroModel are cleared first, so repeated calls replace the model
        /// rather than stacking copies. The new model loops its idle animation.
        /// </summary>
        public void RefreshHeroModel(Hero hero)
        {
            UITools.CleanParentChlid(m_HeroModel);
            GameObject model = UITools.CreatHeroModelByHero(hero, m_HeroModel, null, false, false, Hero.HeroModelUseType.BreakThrough, true);
            UITools.PlayModelAni(hero.Model.resoureName, model, WrapMode.Loop, "idle");
            UICommon.SetHeroModelScaleAndPos(model, hero.Id, Hero.HeroModelUseType.BreakThrough);
            // The first build waits one frame, through a coroutine, before reading the model's
            // scale. Later builds scale at once.
            if (m_firstParticleScale)
            {
                m_firstParticleScale = false;
                StartCoroutine(FristDelayedParticleScale());
            }
            else
            {
                ParticleScale();
            }
        }

        System.Collections.IEnumerator FristDelayedParticleScale()
        {
            yield return null;
            ParticleScale();
            yield break;
        }
        /// <summary>
        /// The particle scale is the x of the IMono_Player child's lossyScale, falling back to 0.5
        /// when there is no such child. For example, a lossyScale x of 1.2 scales particles by 1.2.
        /// </summary>
        void ParticleScale()
        {
            float modelScale = 0.5f;
            IMono_Player player = m_HeroModel.GetComponentInChildren<IMono_Player>();
            if (player != null)
            {
                modelScale = player.gameObject.transform.lossyScale.x;
            }
            ViewTools.ParticleScale(m_HeroModel, modelScale);
        }

        /// <summary>
        /// The JiHoles page is only deactivated, not closed. Its OnCoverPageRemove reactivates and
        /// rebuilds it when UIBattleShowHero is removed.
        /// </summary>
        public void OnClickFight()
        {
            UIPage lastPage = UIPageManager.Instance.GetPage("FourHoles/UIJiHolesPage");
            if (lastPage)
            {
                UIJiHolesPage an = lastPage as UIJiHolesPage;
                an.gameObject.SetActive(false);
            }
            UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=6&&heroid=" + m_Player.Uid, true);
        }

        /// <summary>
        /// Sends the battle request with this player's Uid.
        /// </summary>
        public void OnClickChallenge()
        {
            //发送战斗请求
            BreakThroughManager.Instance.RequestEnterPlayerEnemyBattle(m_Player.Uid, OnChallengeCallBack);
        }

        public void OnChallengeCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {               
            }
        }

        /// <summary>
        /// On success, closes the JiHoles page and returns to the main breakthrough page.
        /// </summary>
        public void OnEndBattleCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIPage lastPage = UIPageManager.Instance.GetPage("FourHoles/UIJiHolesPage");
                lastPage.Close();
                UIFourHolesMainPage.OpenBreakThroughMainPage();
            }
        }
    } 
}
