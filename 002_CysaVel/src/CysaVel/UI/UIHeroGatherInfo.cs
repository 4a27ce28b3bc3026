/*
 * Drives the hero gather panel. A tab strip filters heroes by gang, a grid shows one cell per
 * hero, and a bottom area shows the selected hero's closeness level, experience and gather
 * attributes. Init wires the tabs, and each tab change rebuilds the grid, which then auto-selects
 * the first owned hero. m_curHeroId is the selection that clicks, the gift button and the
 * jump-to-hero path all read or change. On success, the gift request refreshes the info, plays the
 * level-up effect on the hero's cell and shows the fight power change.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
    public class UIHeroGatherInfo : MonoBehaviour
    {

        /// <summary>
        /// The values double as tab indices. Count is not a tab: it sizes m_init_state, bounds the
        /// loop in Init, and is Init's default argument.
        /// </summary>
        public enum TabType
        {
            All = 0,
            BuLiangRen = 1,
            TongwenGuan = 2,
            HuanYinFang = 3,
            XuanMingjiao = 4,
            Liang = 5,
            QiTa = 6,
            Count,
        }

        public UITab m_tab;
        public UILabel m_label_sum_attr;
        public UIGrid m_grid;
        public UIScrollView m_scrollView;
        public UILabel m_label_tisheng;
        public UIWidget m_tishengBtnEffect;
        private GameObject m_tishengBtnEffect_obj;

        public GameObject m_hero_bottom_info;
        public GameObject m_closeness_info;
        public UILabel m_closeness_exp_text;
        public UIProgressBar m_closeness_progress_bar;

        private const int SIMPLE_PROP_COUNT = 4;
        public GameObject[] m_simple_prop = new GameObject[SIMPLE_PROP_COUNT];
        private const int HERO_ATTRI_MAX = 6;
        /// <summary>
        /// RefreshHeroClosenessInfo bounds itself by this array's Length rather than by the
        /// constant, so an array size set in the inspector is what takes effect.
        /// </summary>
        public GameObject[] m_hero_attr_info = new GameObject[HERO_ATTRI_MAX];

        /// <summary>
        /// -1 means no hero is selected. AutoSelectHero sets it back to -1 when no listed hero is
        /// owned.
        /// </summary>
        private int m_curHeroId = -1;

        /// <summary>
        /// Fight power captured just before the gift request, so the callback can show the before
        /// and after values.
        /// </summary>
        private int m_preFightPower;

        private bool[] m_init_state = new bool[(int)TabType.Count];

        public void Init(TabType tabIndex = TabType.Count)
        {
            // Each tab gets its own index before m_tab.Init, so tab callbacks carry the matching
            // TabType value. The loop indexes m_tabs up to Count minus one.
            for (int i = 0; i < (int)TabType.Count; i++)
            {
                m_init_state[i] = false;
                if (m_tab != null)
                {
                    m_tab.m_tabs[i].index = i;
                }
            }


            if (m_tab != null)
            {
                // With the default argument, the index passed is Count, which is one past the last
                // tab value.
                m_tab.Init((int)tabIndex, OnTabChange);
            }

            m_label_tisheng.text = LanguageManager.Instance.GetText("HeroGather", "tisheng");
        }

        private bool OnTabChange(int tabIndex)
        {
            ShowTabPage(tabIndex);
            return true;
        }

        private void ShowTabPage(int tabIndex)
        {
            List<int> heroIds = null;
            // All lists every hero. Every other tab is mapped to a gang through ToGangEnum.
            if (tabIndex == (int)TabType.All)
            {
                heroIds = HeroManager.Instance.GetAllHerosId();
            }
            else
            {
                heroIds = HeroManager.Instance.GetAllHeroId((DictGangEnum)ToGangEnum((TabType)tabIndex));
            }
            // The sort fixes the cell order, which is also the order AutoSelectHero uses to pick
            // the first owned hero.
            heroIds = UICommon.SortHero(heroIds, UICommon.SortType.HERO_GATHER, DictClassEnum.Fuben);

            ShowHeros(heroIds);
            RefreshTopSumAttri(tabIndex);
        }

        private void ShowHeros(List<int> heroIds)
        {
            // Old cells are cleared first so that switching tabs replaces the grid instead of
            // adding to it.
            UITools.CleanParentChlid(m_grid.gameObject);
            for (int i = 0; i < heroIds.Count; i++)
            {
                GameObject obj = UITools.CreatObj("UI/Pages/HeroGather/HeroGatherCell");
                HeroGatherCell cell = obj.GetComponent<HeroGatherCell>();

                cell.Init(heroIds[i], OnClickHeroCell);

                UITools.AddChild(obj, m_grid.gameObject);
                // Lets a drag that starts on a cell scroll the list.
                obj.AddComponent<UIDragScrollView>();
            }
            // Reposition lays out the new children, and ResetPosition moves the scroll view back
            // to its start.
            m_grid.Reposition();
            m_scrollView.ResetPosition();

            AutoSelectHero(heroIds);
        }

        /// <summary>
        /// If no listed hero is owned, the id stays -1 and the bottom info is hidden. If at least
        /// one is owned, the id of the first owned hero in the list is chosen.
        /// </summary>
        private void AutoSelectHero(List<int> heroIds)
        {
            int selectHeroId = -1;
            for (int i = 0; i < heroIds.Count; i++)
            {
                if (HeroManager.Instance.IsOwnHero(heroIds[i]))
                {
                    selectHeroId = heroIds[i];
                    break;
                }
            }
            m_curHeroId = selectHeroId;
            if (selectHeroId == -1)
            {
                m_hero_bottom_info.SetActive(false);
            }
            else
            {
                m_hero_bottom_info.SetActive(true);
                RefreshHeroClosenessInfo(selectHeroId);
            }
            DoSelectHeroId(m_curHeroId);
        }

        /// <summary>
        /// Sets every cell's selected state in one pass, so the previous selection is cleared at
        /// the same time the new one is marked.
        /// </summary>
        private void DoSelectHeroId(int heroId)
        {
            Transform trans;
            foreach (var child in m_grid.GetChildList())
            {
                trans = child;
                HeroGatherCell cell = trans.gameObject.GetComponent<HeroGatherCell>();
                if (cell != null)
                {
                    cell.SetSelected(heroId == cell.GetHeroId());
                }
            }

        }

        /// <summary>
        /// Only cells whose hero id matches play the level-up effect. If none match, nothing plays.
        /// </summary>
        private void OnLvUpHeroId(int heroId)
        {
            Transform trans;
            foreach (var child in m_grid.GetChildList())
            {
                trans = child;
                HeroGatherCell cell = trans.gameObject.GetComponent<HeroGatherCell>();
                if (cell != null && heroId == cell.GetHeroId())
                {
                    cell.DoLevelUpEffect();
                }
            }
        }

        /// <summary>
        /// tabIndex is not used here, so every tab shows the same description text.
        /// </summary>
        private void RefreshTopSumAttri(int tabIndex)
        {
            m_label_sum_attr.text = LanguageManager.Instance.GetText("HeroGather","heroGatherDesc");
        }


        private void RefreshHeroClosenessInfo(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            UILabel txtLevelLabel = m_closeness_info.GetComponent<UILabel>();
            txtLevelLabel.text = LanguageManager.Instance.GetText("HeroGather", "closenessLevel");
            UILabel txtLevelValue = UITools.GetChild(m_closeness_info, "Value").GetComponent<UILabel>();
            txtLevelValue.text = hero.ClosenessLevel.ToString();
            // The need is looked up for the level after the current one and is shown as the
            // denominator in both branches.
            int levelUpNeed = HeroGatherManager.Instance.GetLevelNeedExp(hero.ClosenessLevel + 1);
            if (hero.ClosenessLevel >= HeroGatherManager.Instance.GetMaxLevel())
            {
                // At or above the max level the bar is full, and the experience text uses a
                // different colour tag than below max.
                m_closeness_progress_bar.value = 1.0f;//closenessLevelMax
                m_closeness_exp_text.text = "[64E591]" + hero.ClosenessExp + "[-]/" + (levelUpNeed);
            }
            else
            {
                m_closeness_exp_text.text = "[DE5454]" + hero.ClosenessExp + "[-]/" + (levelUpNeed);
                // Example: 30 exp toward a need of 120 gives a bar value of 0.25. A need of 0 or
                // less fills the bar instead of being divided by.
                if (levelUpNeed > 0)
                {
                    m_closeness_progress_bar.value = ((float)hero.ClosenessExp) / ((float)levelUpNeed);
                }
                else
                {
                    m_closeness_progress_bar.value = 1.0f;
                }
            }


            Dictionary<AttributeEnum, Attribute> attrDict = hero.GetHeroGatherAttribute();
            List<Attribute> attrList = Attribute.MergeAttackDict(attrDict);

            int showAttrIndex = 0;
            foreach (Attribute attr in attrList)
            {
                // Zero and negative values are not shown and take no slot.
                if (attr.Value <= 0)
                {
                    continue;
                }

                // Attributes beyond the available slots are dropped after an error log.
                if (showAttrIndex >= m_hero_attr_info.Length)
                {
                    LogFact.Inst().LogError("英雄谱单个英雄的属性超过了" + m_hero_attr_info.Length + "个,导致界面不能完全显示出来");
                    break;
                }

                m_hero_attr_info[showAttrIndex].SetActive(true);
                UILabel txtAttrName = m_hero_attr_info[showAttrIndex].GetComponent<UILabel>();
                UILabel txtAttrValue = UITools.GetChild(m_hero_attr_info[showAttrIndex].gameObject, "Value").GetComponent<UILabel>();

                txtAttrName.text = attr.Text + LanguageManager.Instance.GetText_Symbol(":");
                txtAttrValue.text = attr.ValueString;
                showAttrIndex++;
            }
            // Hides slots left filled by an earlier hero. For example, with four attributes shown,
            // the last two of six slots are hidden.
            for (int i = showAttrIndex; i < m_hero_attr_info.Length; i++)
            {
                m_hero_attr_info[i].SetActive(false);
            }
        }

        private static List<int> GetGangShowOrder()
        {
            List<int> gangList = new List<int>();
            foreach (DictGang.Model gangModel in DictDataManager.Instance.dictGang.Dict.Values)
            {
                gangList.Add(gangModel.id);
            }
            gangList.Sort((id1, id2) =>
                {
                    DictGang.Model gangModel1 = DictDataManager.Instance.dictGang.GetModel(id1);
                    DictGang.Model gangModel2 = DictDataManager.Instance.dictGang.GetModel(id2);
                    return gangModel2.order - gangModel1.order;
                }
            );
            return gangList;
        }

        /// <summary>
        /// Only owned heroes can be selected. Clicking an unowned one shows a notice and keeps the
        /// current selection.
        /// </summary>
        public void OnClickHeroCell(int heroId)
        {
            if (HeroManager.Instance.IsOwnHero(heroId))
            {
                m_curHeroId = heroId;
                RefreshHeroClosenessInfo(m_curHeroId);
                DoSelectHeroId(m_curHeroId);
            }
            else
            {
                AttentionManager.AttentionNotThisHero(heroId);
            }
        }

        public void OnClickAttributeDetail()
        {

        }

        public void OnClickFavorGoodsAdd()
        {
            // Passes the selection as a heroId= parameter, which is -1 when no owned hero is
            // selected.
            UIPageManager.Instance.OpenPage("HeroGather/UIHeroFavorGoodsPage", "heroId=" + m_curHeroId);
        }

        /// <summary>
        /// If the player has no gift goods for the hero's gang, the goods page opens instead of
        /// sending the gift request.
        /// </summary>
        public void OnClickTisheng()
        {
            if (!IsHeroGoodsHave(m_curHeroId))
            {
                UIPageManager.Instance.OpenPage("HeroGather/UIHeroFavorGoodsPage", "heroId=" + m_curHeroId);
                return;
            }

            AddTishengBtnEffect();

            m_preFightPower = HeroManager.Instance.GetHero(m_curHeroId).FightPower.BaseValue;
            HeroGatherManager.Instance.GiveHeroGift(m_curHeroId, OnTishengCallBack);
        }

        /// <summary>
        /// Returns true when the hero model or the gang model is missing, so the request still goes
        /// out. Otherwise it returns true only if at least one of the gang's gift items has a count
        /// above zero, and false for an empty gift list.
        /// </summary>
        private bool IsHeroGoodsHave(int heroId)
        {
            DictHero.Model dictHero = Hero.GetModel(heroId);
            if (dictHero == null)
            {
                return true;
            }
            DictGang.Model dictGang = DictDataManager.Instance.dictGang.GetModel(dictHero.gangId);
            if (dictGang == null)
            {
                return true;
            }
            List<int> gangItems = dictGang.gifts;
            for (int i = 0; i < gangItems.Count; i++)
            {
                if (GoodsManager.Instance.GetGoodsNum(gangItems[i]) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void OnTishengCallBack(int errorCode, object extraObj, object customObj)
        {
            // A failed request changes nothing on screen.
            if (errorCode == 0)
            {
                RefreshTopSumAttri(m_tab.CurIndex);
                RefreshHeroClosenessInfo(m_curHeroId);
                OnLvUpHeroId(m_curHeroId);
                //提升战力的UI提示
                BoxManager.intance.CreatPowerShowBox(m_preFightPower, HeroManager.Instance.GetHero(m_curHeroId).FightPower.BaseValue);
            }
        }

        private void AddTishengBtnEffect()
        {
            // The effect object is created once and reused for later clicks.
            if (m_tishengBtnEffect_obj == null)
            {
                m_tishengBtnEffect_obj = UITools.CreatEffect("ui_yingxiongbang_tisheng");
                UITools.AddChildSafeAutoDepth(m_tishengBtnEffect_obj, m_tishengBtnEffect);
            }
            // Turning the object off and on again re-enables it on every click, even when it is
            // already active.
            m_tishengBtnEffect_obj.SetActive(false);
            m_tishengBtnEffect_obj.SetActive(true);
        }

        /// <summary>
        /// All and Count have no gang and fall through to -1. ShowTabPage only calls this for the
        /// gang tabs.
        /// </summary>
        private DictGangEnum ToGangEnum(TabType tab)
        {
            switch (tab)
            {
                case TabType.BuLiangRen:
                    {
                        return DictGangEnum.BuLiangRen;
                    }
                case TabType.TongwenGuan:
                    {
                        return DictGangEnum.TongWenGuan;
                    }
                case TabType.HuanYinFang:
                    {
                        return DictGangEnum.HuanYinFang;
                    }
                case TabType.XuanMingjiao:
                    {
                        return DictGangEnum.XuanMingJiao;
                    }
                case TabType.Liang:
                    {
                        return DictGangEnum.Liang;
                    }
                case TabType.QiTa:
                    {
                        return DictGangEnum.QiTa;
                    }
            }

            return (DictGangEnum)(-1);
        }

        #region 由toď_heroģ跳转
        /// <summary>
        /// Jumps to a hero. It selects the hero the same way a click does, then scrolls so that the
        /// hero's cell sits at the left edge of the view.
        /// </summary>
        public void SetCurHeroAndPosition(int heroId)
        {
            OnClickHeroCell(heroId);
            for (int i = 0; i < m_grid.transform.childCount; i++)
            {
                HeroGatherCell cell = m_grid.GetChild(i).gameObject.GetComponent<HeroGatherCell>();
                if (cell != null)
                {
                    if (cell.GetHeroId() == heroId)
                    {
                        UIPanel panel = m_scrollView.transform.GetComponent<UIPanel>();
                        if (panel != null)
                        {
                            // The offset is the cell index times cellWidth. With cellWidth 100 and
                            // the hero at child 3, the view moves to x -300 and the clip offset to
                            // 300, so content and clip window shift together.
                            m_scrollView.transform.localPosition = new Vector3(-(m_grid.cellWidth * i), m_scrollView.transform.localPosition.y, m_scrollView.transform.localPosition.z);
                            panel.clipOffset = new Vector2(m_grid.cellWidth * i, 0f);
                        }
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
