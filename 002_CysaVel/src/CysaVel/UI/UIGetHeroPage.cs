/*
 * Shows the screen for a newly obtained hero: name sprite and label, career icon, aptitude, a
 * vertical star column, a mouse-rotatable 3D model and an effect. Init builds everything from one
 * Hero and keeps that hero and the isneed flag for DoClose. PageIsDone is false while Init builds
 * and true once it is done. When isgethero is true, the get-hero title shows and a push-pay
 * condition check runs; otherwise the other title shows. Closing opens ZhenRongMainPage for the
 * hero only when Init was given isneed true.
 */
namespace CysaVel.UI {
	using UnityEngine;

    public class UIGetHeroPage : UIPage
    {
        public GameObject m_HeroModel;
        public GameObject m_PlatModel;
        public UILabel m_NameLb;
        public UISprite m_HeroType;
        public UILabel m_HeroAptitude;
        public UIWidget m_StarWg;
        public GameObject m_Effect;
        public GameObject m_GetHeroToGoddsTitle;
        public GameObject m_GetHeroTItle;
        public UISprite m_nameSp;
        public UILabel m_goontitle;


        private SpinWithMouse spinComp;
        private bool isneedOpenMain;
        /// <summary>
        /// Kept so that DoClose can pass the hero id to the main page.
        /// </summary>
        private Hero m_hero;
        private double DurTime;

        private GameObject heroModel;


        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void Init(Hero hero, bool isneed = false, bool isgethero = true)
        {

            this.m_goontitle.text = LanguageManager.Instance.GetText("CommonLangue", "goon");
            this.isneedOpenMain = isneed;
            this.m_hero = hero;
            m_nameSp.spriteName = UICommon.GetHeroNameSprByHeroId(hero.Id);
            m_nameSp.MakePixelPerfect();
            PageIsDone = false;
            // The name label uses the hero's star and a fixed quality of 1.
            m_NameLb.text = UICommon.GetHeroNameByStarAndQua(hero, hero.Star, 1);
            m_HeroType.spriteName = UICommon.GetHeroTypeSprite(hero.Model.careerId);
            m_HeroAptitude.text = LanguageManager.Instance.GetText("zhenRong", "aptitude") + "：" + hero.Model.aptitude;
            UICommon.CreatStarShow(StarList.StarType.Hero, hero.Star, m_StarWg, StarList.ShowType.VERTIACAL, 22);
            RefreshHeroModel(hero);
            AddEffect();
            SetGetHeroTitle(isgethero);
            PageIsDone = true;
            GameAudioMgr.Inst.Play("getHero");
            GameAudioMgr.Inst.PlayHeroSpeakAudio(hero.Id, Battle.HeroSpeakSound.LOTTERY);
            if (isgethero)
            {
                SendPushPay();
            }
        }

        private void SendPushPay()
        {
            // The GetHero condition is reported only when PushPayManager counts this hero as a
            // successful get.
            if (PushPayManager.Instance.IsSuccessGetHero(m_hero))
                PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.GetHero);
        }

        public override void DoClose()
        {
            base.DoClose();
            if (this.isneedOpenMain)
            {
                // The hero id is passed as a "heroid=<id>" option string.
                UIPage m_heroMain = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + m_hero.Id);
            }
        }

        private void SetGetHeroTitle(bool isGetHero)
        {
            if (isGetHero)
            {
                m_GetHeroToGoddsTitle.gameObject.SetActive(false);
                m_GetHeroTItle.gameObject.SetActive(true);
            }
            else
            {
                m_GetHeroToGoddsTitle.gameObject.SetActive(true);
                m_GetHeroTItle.gameObject.SetActive(false);
            }

        }

        private void AddEffect()
        {
            GameObject getNewHeroEffect = UITools.CreatEffect("mf_huodexinyingxiong_texiao");
            UITools.AddChildSafe(getNewHeroEffect, m_Effect);
        }

        //刷新画立即英雄
        private void RefreshHeroModel(Hero hero)
        {
            // The previous model is cleared before a new actor is created under m_HeroModel; if
            // creation returns null, none of the later setup runs.
            UITools.CleanParentChlid(m_HeroModel);
            heroModel = EquipChangeMgr.Clone().CreateHeroActor(hero.Id, m_HeroModel);

            if (heroModel != null)
            {
                UITools.SetLayer(heroModel, "UIModel", true);
                // Rotation and position are reset, then the scale is multiplied by the hero's
                // scaleInUI entry; for example, a local scale of 1 with scaleInUI 1.5 gives 1.5.
                heroModel.transform.localRotation = Quaternion.identity;

                heroModel.transform.localPosition = Vector3.zero;
                DictHero.Model heroModel1 = DictDataManager.Instance.dictHero.GetModel(hero.Id);
                Vector3 scale = heroModel.transform.localScale * heroModel1.scaleInUI;
                heroModel.transform.localScale = scale;

                // Plays the victory animation once, then the idle animation on a loop, with no
                // crossfade.
                UITools.PlayAniToOtherAniNoCross(hero.Model.resoureName, m_HeroModel, UICommon.ui_victory, "idle", WrapMode.Loop);

                //给模型添加旋转功能
                if (null != heroModel)
                {
                    SkinnedMeshRenderer mr = heroModel.GetComponentInChildren(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
                    if (null != mr)
                    {
                        // The spin component on the skinned mesh is reused if present. Otherwise
                        // it is added together with a BoxCollider so the mesh can receive mouse
                        // input.
                        if (null == (this.spinComp = mr.gameObject.GetComponent(typeof(SpinWithMouse)) as SpinWithMouse))
                        {
                            this.spinComp = (SpinWithMouse)mr.gameObject.AddComponent(typeof(SpinWithMouse));
                            mr.gameObject.AddComponent(typeof(BoxCollider));
                        }

                        // The targets and axis lists are paired by index: the hero transform gets
                        // axis 2, and the platform, when assigned, gets axis 3.
                        spinComp.targets.Add(heroModel.transform);
                        spinComp.axis.Add(2);

                        if (null != m_PlatModel)
                        {
                            spinComp.targets.Add(this.m_PlatModel.transform);
                            spinComp.axis.Add(3);
                        }
                    }
                }
                    

                // Final scale and position are set for the GetHero use type after the dictionary
                // scaling above.
                UICommon.SetHeroModelScaleAndPos(heroModel, hero.Id, Hero.HeroModelUseType.GetHero);
                UITools.FixMaterialBug(heroModel);
            }
        }
    }
}
