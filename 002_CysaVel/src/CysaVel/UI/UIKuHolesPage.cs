/*
 * Shows the monster-challenge breakthrough level. It builds a top bar, fills the goal cells from
 * the level's copy times and star entries, and shows the monster's name and model.
 * OpenMonsterLevel requests the level, and its callback opens this page and calls Init with the
 * current level. Fight opens the show-hero page for the level's copy, and a successful end-battle
 * callback closes this page and returns to the breakthrough main page.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIKuHolesPage : UIPage {

        public UIWidget m_TopBarWg;
        //怪物模型
        public GameObject m_MonsterModel;
        public UILabel m_MonsterNameLb;
        /// <summary>
        /// Goal i is paired with CopyTimeLevel[i] and PointStarInfos[i], so both lists need at
        /// least as many entries as m_Goals.
        /// </summary>
        public System.Collections.Generic.List<UIFourHolesKuGoalCell> m_Goals;
        //挑战怪物
        BreakThroughLevel_Monster m_CurLevel;
        public GameObject widget;

        /// <summary>
        /// The level is stored before any step reads it.
        /// </summary>
        public void Init(BreakThroughLevel_Monster Level)
        {
            m_CurLevel = Level;
            IsShowResult();
            CreatTopBar();
            InitGoals();
            InitMonster();
        }

        void IsShowResult()
        {
            if (m_CurLevel.IsPass)
            {
            }
        }
        void InitGoals()
        {
            // The loop runs from the last goal to the first. Each goal still gets the entries at
            // its own index.
            for (int i = m_Goals.Count-1; i >=0; i--)
            {
                m_Goals[i].Init(m_CurLevel.CopyTimeLevel[i], m_CurLevel.PointStarInfos[i]);
            }
        }
        void InitMonster()
        {
            if (BreakThroughManager.Instance.CurInfo.State == BreakThroughInfo.StateEnum.DoingLevel)
            {
            }
            m_MonsterNameLb.text = m_CurLevel.MonsterName;
            // The monster is displayed through a hero model, using the level's HeroId.
            int heroId = m_CurLevel.HeroId;
            RefreshHeroModel(heroId);
        }
        void CreatTopBar()
        {
            GameObject pagetopObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pagetop = pagetopObj.GetComponent<PageTopBar>();       
            pagetop.Init("sidifadong_txt_kudifadong", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(pagetopObj, widget);
            pagetop.SetAnchorByParent();

            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            TopBar tb = topbar.GetComponent<TopBar>();
            System.Collections.Generic.List<TopBar.TopType> types = new System.Collections.Generic.List<TopBar.TopType> 
            { 
                TopBar.TopType.MONEY,               
                TopBar.TopType.RUBY,
            };
            tb.Init(types, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topbar, pagetop.m_topbarRoot);
        }
        /// <summary>
        /// Old children are cleared, so the model is replaced rather than stacked. The new actor
        /// goes on the UIModel layer recursively and is reset to the parent's origin.
        /// </summary>
        public void RefreshHeroModel(int heroId)
        {
            UITools.CleanParentChlid(m_MonsterModel);
            GameObject model = EquipChangeMgr.Clone().CreateHeroActor(heroId, m_MonsterModel);
            UITools.SetLayer(model, "UIModel", true);
            model.transform.localRotation = Quaternion.identity;
            model.transform.localPosition = Vector3.zero;
            DictHero.Model m = DictDataManager.Instance.dictHero.GetModel(heroId);
            // The prefab scale is multiplied by the hero's scaleInUI. For example, (1, 1, 1) times
            // 1.5 gives (1.5, 1.5, 1.5).
            Vector3 newScale = model.transform.localScale * m.scaleInUI;
            model.transform.localScale = newScale;
            // A fixed tilt of 6 degrees on x and 0.8 degrees on z is applied after scaling.
            model.transform.localEulerAngles = new Vector3(6, 0, 0.8f);            
            UITools.PlayModelAni(Hero.GetModel(heroId).resoureName, model, WrapMode.Loop, "idle");
            UITools.FixMaterialBug(model);
        }

        /// <summary>
        /// Opens the show-hero page with type 6 and this level's CopyId. This page stays active
        /// underneath it.
        /// </summary>
        public void OnClickFight()
        {
            UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=6&&monsterid=" + m_CurLevel.CopyId, true);
        }

        public void OnClickChallenge()
        {
        }
        public void ChanllengeCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
            }
        }

        /// <summary>
        /// On success, this page closes and the breakthrough main page reopens.
        /// </summary>
        public void OnEndBattleCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Close();
                UIFourHolesMainPage.OpenBreakThroughMainPage();
            }
        }
        /// <summary>
        /// The page opens only from the request's callback, once the level data is loaded.
        /// </summary>
        public static void OpenMonsterLevel()
        {
            BreakThroughManager.Instance.GetMonsterLevel(OnOpenMonsterLevelCallBack);
        }
        /// <summary>
        /// CurLevel is cast to the monster level type before being passed to Init.
        /// </summary>
        public static void OnOpenMonsterLevelCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIKuHolesPage page = UIPageManager.Instance.OpenPage("FourHoles/UIKuHolesPage", string.Empty, true) as UIKuHolesPage;
                page.Init(BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_Monster);
            }
        }
    }
}
