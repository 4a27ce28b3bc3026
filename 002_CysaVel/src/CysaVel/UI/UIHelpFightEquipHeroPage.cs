/*
 * Lets the player pick or remove the helper hero of one main hero, whose id arrives as the page's
 * option string. HeroSoulCell.OnEmptyIconClick opens it this way. DoOpen builds the top bar,
 * parses the id, shows the main hero's career icon and asks for the candidate list. The reply
 * builds one sorted HeroShowCell per candidate and plays a slide-in animation. A candidate click
 * marks that cell and shows either the equip or the unequip button. A successful equip or unequip
 * closes the page through the shared callback.
 */
using UnityEngine;
using System.Collections;
using CysaVel.PB;
using System.Collections.Generic;
using System.Linq;

namespace CysaVel.UI
{
    public class UIHelpFightEquipHeroPage : UIPage
    {
        public UIGrid m_HeroGrid;
        public UIScrollView m_Scroll;
        public GameObject m_jobAtk;
        public GameObject m_jobDef;
        public GameObject m_jobSup;
        public GameObject m_jobCtrl;
        public UILabel m_labBtnHelp;
        public UILabel m_labBtnUnHelp;
        public UIWidget m_topAnchor;
        public UIAtlas m_atlas;

        public GameObject btnEquip;
        public GameObject btnUnEquip;
        public GameObject NoHeroFix;
        public GameObject objHeroCareer;
        public UILabel m_labNoHeroFix;
        /// <summary>
        /// Cell objects in creation order; StarAmi animates them in this order.
        /// </summary>
        List<GameObject> lists = new List<GameObject>();
        /// <summary>
        /// Keyed by hero id; Dictionary.Add throws if the candidate list holds the same id twice.
        /// </summary>
        Dictionary<int, HeroShowCell> heroCell = new Dictionary<int, HeroShowCell>();
        DictCareerEnum m_career;
        private Hero m_hero;
        /// <summary>
        /// Holds the last clicked candidate; it stays 0 until a click, and the buttons are hidden
        /// until then.
        /// </summary>
        private int m_currentSelectHeroId;

        protected override void DoOpen()
        {
            base.DoOpen();
            CreatTopBar();

            int mainHeroId = 0;
            //获取主力将领id
            if (int.TryParse(OptionString, out mainHeroId))
            {
                m_hero = HeroManager.Instance.GetHero(mainHeroId);

                //获取将领职业类型
                m_career = (DictCareerEnum)m_hero.Model.careerId;

                CreatStaticElement();

                //发送请求获取助战将领们
                m_hero.HelpFight.GetHeroHelpFightList(OnGetHeroHelpFightIdBack);
            }
            else
            {
                NoHeroFix.SetActive(true);
            }

            // Runs on both paths, so neither equip button shows until a candidate is clicked.
            HideButton();
        }
        void CreatTopBar()
        {
            GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBarPropert = topBarObj.GetComponent<PageTopBar>();
            UITools.AddChild(topBarObj, m_topAnchor.gameObject);
            topBarPropert.Init("zhuzhen_txt_zhuzhenxiake", this, this.Close, this.ClosePagesRetainBottom, m_atlas);
            topBarPropert.SetAnchorByParent();

        }
        void CreatStaticElement()
        {
            // A career outside these four cases leaves all four icons as the prefab set them.
            switch (m_career)
            {
                case DictCareerEnum.Tanker:
                    m_jobAtk.SetActive(false);
                    m_jobDef.SetActive(true);
                    m_jobSup.SetActive(false);
                    m_jobCtrl.SetActive(false);
                    break;
                case DictCareerEnum.Attacker:
                    m_jobAtk.SetActive(true);
                    m_jobDef.SetActive(false);
                    m_jobSup.SetActive(false);
                    m_jobCtrl.SetActive(false);
                    break;
                case DictCareerEnum.Supporter:
                    m_jobAtk.SetActive(false);
                    m_jobDef.SetActive(false);
                    m_jobSup.SetActive(true);
                    m_jobCtrl.SetActive(false);
                    break;
                case DictCareerEnum.Controller:
                    m_jobAtk.SetActive(false);
                    m_jobDef.SetActive(false);
                    m_jobSup.SetActive(false);
                    m_jobCtrl.SetActive(true);
                    break;
            }
            m_labBtnHelp.text = LanguageManager.Instance.GetText("HelpFight", "teamEquip");
            m_labBtnUnHelp.text = LanguageManager.Instance.GetText("HelpFight", "teamUnEquip");
            m_labNoHeroFix.text = LanguageManager.Instance.GetText("HelpFight", "noHeroFix");
        }
        void CreateHeroShowCell(List<int> heroIds)
        {
            // An empty list shows the no-hero panel and builds no cells.
            if (heroIds.Count > 0)
            {
                // Cells are created in this sorted order, and that order also sets their animation
                // order.
                List<int> newHeroList = UICommon.SortHero(heroIds, UICommon.SortType.BATTLE, DictClassEnum.Fuben);
                foreach (int heroId in newHeroList)
                {
                    GameObject objHero = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
                    UITools.AddChild(objHero, this.m_HeroGrid.gameObject);
                    HeroShowCell helpHeroCell = objHero.GetComponent<HeroShowCell>();
                    helpHeroCell.Init(heroId, HeroPageType.HelpFight,false);
                    lists.Add(objHero);
                    heroCell.Add(heroId, helpHeroCell);
                }
                // repositionNow makes the NGUI grid lay out its children on its next update
                // instead of immediately.
                this.m_HeroGrid.repositionNow = true;
                NoHeroFix.SetActive(false);
                m_Scroll.ResetPosition();
                // The animation starts after the cells exist, because StarAmi walks the lists
                // field filled in the loop above.
                StartCoroutine(StarAmi());
            }
            else
            {
                NoHeroFix.SetActive(true);
            }
        }
        IEnumerator StarAmi()
        {
            yield return new WaitForSeconds(0.2f);
            float del = 0;
            float x = 0;
            // Each cell is offset by one cell width and 0.05 s per step. For example, the third
            // cell uses x = 2 × cellWidth and starts after 0.1 s.
            foreach (GameObject cell in lists)
            {
                SetAni(cell.gameObject, del, x);
                x += m_HeroGrid.cellWidth;
                del++;
            }

        }
        void SetAni(GameObject cell, float del, float x)
        {
            // A new TweenPosition is added on each call; it moves the cell from y 0 to y -450 at
            // its column's x.
            var twp = cell.AddComponent<TweenPosition>();
            twp.duration = 0.2f;
            twp.style = UITweener.Style.Once;
            twp.method = UITweener.Method.EaseOut;
            twp.from = new Vector3(x, 0, 0);
            twp.to = new Vector3(x, -450f, 0);
            twp.delay = del * 0.05f;
            twp.PlayForward();
        }
        void HideButton()
        {
            btnEquip.SetActive(false);
            btnUnEquip.SetActive(false);
        }
        public void OnHeroClick(int heroId)
        {
            m_currentSelectHeroId = heroId;
            // Only the clicked cell's mask is turned on, and all others are turned off, so exactly
            // one cell looks selected.
            foreach (var kv in heroCell)
            {
                if (kv.Key == m_currentSelectHeroId)
                {
                    kv.Value.m_Mask.SetActive(true);
                }
                else
                {
                    kv.Value.m_Mask.SetActive(false);
                }
            }
            // If the clicked hero is already the equipped helper, only unequip is offered;
            // otherwise only equip is offered.
            if (m_hero.HelpFight.EquipHeroId == heroId)
            {
                btnUnEquip.SetActive(true);
                btnEquip.SetActive(false);
            }
            else
            {
                btnEquip.SetActive(true);
                btnUnEquip.SetActive(false);
            }
        }

        public void EquipHero()
        {
            // Uses the hero from the last OnHeroClick, and the reply goes to OnEquipHeroCallback.
            m_hero.HelpFight.EquipHelpHero(m_currentSelectHeroId, OnEquipHeroCallback);
        }
        public void UnEquipHero()
        {
            // Unequip shares the equip callback, so either success closes the page.
            m_hero.HelpFight.UnEquipHelpHero(OnEquipHeroCallback);
        }

        void OnGetHeroHelpFightIdBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The reply's extra object is expected to be the list of candidate hero ids.
                List<int> heroListMsg = extraObj as List<int>;
                CreateHeroShowCell(heroListMsg);
            }
            else
            {
                NoHeroFix.SetActive(true);
            }
        }
        public void OnEquipHeroCallback(int errorCode, object extraObj, object customObj)
        {
            // A nonzero error code keeps the page open with its current selection.
            if (errorCode == 0)
            {
                Close();
            }
        }
    }
}
