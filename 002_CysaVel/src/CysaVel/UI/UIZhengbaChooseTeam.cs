/*
 * Builds the pre-battle team picker for the champions contest: a top grid of every owned hero
 * sorted by fight power, and a bottom row of exactly seven slots holding the chosen team. Init
 * copies the saved lineup from ChampionsManager into m_selectedHeroId, and that list drives both
 * grids. Clicks add or remove ids and patch the cells in place, while the one-key button rebuilds
 * the whole bottom row. Edits are accepted only while BattleStage is 0, and OnClickSaveChange
 * sends the ids in slot order to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIZhengbaChooseTeam : MonoBehaviour
    {
        /// <summary>
        /// Size of the bottom row: InitBattleHeroGrid always builds this many cells, and both
        /// one-key selection and top-grid clicks stop adding at this count.
        /// </summary>
        const int m_teamHeroNum = 7;
        public UILabel m_titleLb;
        public UIGrid m_allHeroGrid;
        public UIGrid m_battleHeroGrid;
        public UILabel m_oneKeyToChangeLb;
        public UILabel m_saveChangeLb;
        public UIScrollView m_battleHeroScroll;

        /// <summary>
        /// Chosen hero ids in slot order; entry i belongs to the i-th child of the bottom grid, and
        /// this order becomes the 1-based positions sent on save.
        /// </summary>
        private List<int> m_selectedHeroId = new List<int>();
        private List<UIZhengBaTeamHeroCell> m_allHeroCell = new List<UIZhengBaTeamHeroCell>();

        /// <summary>
        /// Lineup snapshot supplying the starting team and NoChangeTime; it is replaced after a
        /// successful save.
        /// </summary>
        private ChampionsZhenRongInfo m_zhenRongInfo;

        public UIZhengbaChooseTeam()
        {
        }

        //Init
        public void Init()
        {
            // GetBattleTeamHero must run first, because both grid builders read m_zhenRongInfo and
            // m_selectedHeroId, which it fills.
            GetBattleTeamHero();
            InitText();
            InitAllHeroGrid();
            InitBattleHeroGrid();
        }

        void InitText()
        {
            m_titleLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "canChangeHeroBeforeBattle");
            m_oneKeyToChangeLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "oneKeyToChangeTeam");
            m_saveChangeLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "confirmToSaveTeam");
        }

        void InitAllHeroGrid()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            heros.Sort(delegate(Hero a, Hero b)
                {
                    return b.FightPower.BaseValue - a.FightPower.BaseValue;
                });
            UITools.CleanParentChlid(m_allHeroGrid.gameObject);
            for(int i = 0; i < heros.Count; i++)
            {
                GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaTeamHeroCell");
                if(obj != null)
                {
                    UIZhengBaTeamHeroCell _cell = obj.GetComponent<UIZhengBaTeamHeroCell>();
                    _cell.Init(heros[i], IsHeroInBattleTeam(heros[i].Id), true);
                    _cell.AddClickCallBack(OnClickTopHeroCell);
                    obj.AddComponent<UIDragScrollView>();
                    m_allHeroCell.Add(_cell);
                    UITools.AddChild(obj, m_allHeroGrid.gameObject);
                }
            }

            // Row count rounded up: 17 heroes with maxPerLine 5 give 3 full rows plus 1 partial
            // row, so 4. maxPerLine must be above zero, since it is the divisor.
            var lines = heros.Count / m_allHeroGrid.maxPerLine;
            if (heros.Count % m_allHeroGrid.maxPerLine > 0)
            {
                lines += 1;
            }
            var scroll = m_allHeroGrid.GetComponentInParent<UIScrollView>();
            if( scroll != null)
            {
                var panel = scroll.GetComponent<UIPanel>();
                if( panel != null)
                {
                    float h = panel.GetViewSize().y;
                    // Scrolling is turned on only when the rows are taller than the panel's
                    // visible area, e.g. 4 rows of 120 = 480 against a 400 view; a grid that fits
                    // stays fixed.
                    if (h < m_allHeroGrid.cellHeight * lines)
                    {
                        scroll.enabled = true;
                    }
                    else
                    {
                        scroll.enabled = false;
                    }
                }
            }

            m_allHeroGrid.enabled = true;
            m_allHeroGrid.Reposition();
        }

        void GetBattleTeamHero()
        {
            m_zhenRongInfo = ChampionsManager.Instance.ChampionsZhenRongInfo;

            // Empty positions are skipped, so ids are packed at the front in position order:
            // heroes at positions 1, 3 and 4 become three entries with no gap.
            List<ChampionsZhenRongHeroInfo> infos = m_zhenRongInfo.BattleHeros;
            for (int i = 0; i < infos.Count;i++ )
            {
                //站位上是否有英雄
                if(infos[i].PosHero != null)
                {
                    m_selectedHeroId.Add(infos[i].PosHero.Id);
                }
            }
        }

        /// <summary>
        /// Reads the saved lineup rather than m_selectedHeroId, so it reflects the team as loaded,
        /// not unsaved edits.
        /// </summary>
        bool IsHeroInBattleTeam(int heroId)
        {
            for (int i = 0; i < m_zhenRongInfo.BattleHeros.Count; i++)
            {
                if (m_zhenRongInfo.BattleHeros[i].PosHero != null && m_zhenRongInfo.BattleHeros[i].PosHero.Id == heroId)
                {
                    return true;
                }
            }
            return false;
        }

        void InitBattleHeroGrid()
        {
            UITools.CleanParentChlid(m_battleHeroGrid.gameObject);
            // Yields exactly m_teamHeroNum children: hero cells for the first selected ids, then
            // empty placeholders. For example, 4 selected ids give 4 hero cells and 3 empty ones.
            for (int i = 0; i < m_teamHeroNum; i++)
            {
                if(m_selectedHeroId.Count > i)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaTeamHeroCell");
                    if(obj != null)
                    {
                        UIZhengBaTeamHeroCell _cell = obj.GetComponent<UIZhengBaTeamHeroCell>();
                        Hero hero = HeroManager.Instance.GetHero(m_selectedHeroId[i]);
                        _cell.Init(hero, true, false);
                        _cell.AddClickCallBack(OnClickBottomHeroCell);
                        UITools.AddChild(obj, m_battleHeroGrid.gameObject);
                        obj.AddComponent<UIDragScrollView>();
                    }
                }
                else
                {
                    CreateEmptyShow();
                }
            }

            m_battleHeroGrid.enabled = true;
            m_battleHeroGrid.Reposition();
        }

        /// <summary>
        /// Appends an empty slot to the end of the bottom grid; used for padding and to refill the
        /// row after a removal.
        /// </summary>
        void CreateEmptyShow()
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaTeamHeroCell");
            if (obj != null)
            {
                UIZhengBaTeamHeroCell _cell = obj.GetComponent<UIZhengBaTeamHeroCell>();
                _cell.Init(null, false, false);
                _cell.AddClickCallBack(OnClickBottomHeroCell);
                UITools.AddChild(obj, m_battleHeroGrid.gameObject);
                obj.AddComponent<UIDragScrollView>();
            }
        }

        //ClickBtn
        public void OnClickLeftBtn()
        {
            // Steps the bottom row one cell left. The panel's clipOffset and the scroll view's
            // local x move by the same amount in opposite directions, so the clipped window slides
            // over fixed content. The offset is clamped at -10, with position 10.
            float cellWidth = m_battleHeroGrid.cellWidth * (m_battleHeroGrid.transform.childCount - 1) + 150;
            //个数 * 每个宽度 + 头宽度
            float scrollView_width = m_battleHeroScroll.GetComponent<UIPanel>().GetViewSize().x;
            //scrolllview panel的可视区域宽度
            float clipoffsetX = m_battleHeroScroll.GetComponent<UIPanel>().clipOffset.x - m_battleHeroGrid.cellWidth;
            //panel 的偏移 左为负
            float hscrollTransX = m_battleHeroScroll.transform.localPosition.x + m_battleHeroGrid.cellWidth;
            //scrollview的偏移 右为正
            float cellWidth_minus_scroll = -10f;

            if (cellWidth_minus_scroll > clipoffsetX)
            {
                m_battleHeroScroll.GetComponent<UIPanel>().clipOffset = new Vector2(cellWidth_minus_scroll, 0);
                m_battleHeroScroll.transform.localPosition = new Vector3(-cellWidth_minus_scroll, 0);
            }
            else
            {
                m_battleHeroScroll.GetComponent<UIPanel>().clipOffset = new Vector2(clipoffsetX, 0);
                m_battleHeroScroll.transform.localPosition = new Vector3(hscrollTransX, 0);
            }
        }

        public void OnClickRightBtn()
        {
            float cellWidth = m_battleHeroGrid.cellWidth * (m_battleHeroGrid.transform.childCount - 1) + 150;
            //个数 * 每个宽度 + 头宽度
            float scrollView_width = m_battleHeroScroll.GetComponent<UIPanel>().GetViewSize().x;
            //scrolllview panel的可视区域宽度
            float clipoffsetX = m_battleHeroScroll.GetComponent<UIPanel>().clipOffset.x + m_battleHeroGrid.cellWidth;
            //panel 的偏移 左为负
            float hscrollTransX = m_battleHeroScroll.transform.localPosition.x - m_battleHeroGrid.cellWidth;
            //scrollview的偏移 右为正
            float cellWidth_minus_scroll = cellWidth - scrollView_width - 20;

            // The right limit is content width minus view width minus 20: with cellWidth 130 and 7
            // children, 130*6+150 = 930, and a 600 view gives 310, so an offset stepping from 260
            // to 390 is clamped to 310 with position -310.
            if (clipoffsetX > cellWidth_minus_scroll)
            {
                m_battleHeroScroll.GetComponent<UIPanel>().clipOffset = new Vector2(cellWidth_minus_scroll, 0);
                m_battleHeroScroll.transform.localPosition = new Vector3(-cellWidth_minus_scroll, 0);
            }
            else
            {
                m_battleHeroScroll.GetComponent<UIPanel>().clipOffset = new Vector2(clipoffsetX, 0);
                m_battleHeroScroll.transform.localPosition = new Vector3(hscrollTransX, 0);
            }
        }

        //Refresh
        void RefreshTopSelectedHero()
        {
            // Clears each flag, then sets it for the heroes that are in the list.
            for (int i = 0; i < m_allHeroCell.Count; i++)
            {
                m_allHeroCell[i].IsInTeam = false;
                for (int j = 0; j < m_selectedHeroId.Count;j++ )
                {
                    if(m_allHeroCell[i].HeroId == m_selectedHeroId[j])
                    {
                        m_allHeroCell[i].IsInTeam = true;
                    }
                }
            }
        }

        void RefreshBottomSelectedHero()
        {
            InitBattleHeroGrid();
        }

        //操作上下英雄

        bool RemoveBottomHeroGridCell(int heroId)
        {
            bool _isRemoved = false;
            // A matching slot is taken out and an empty one appended, and Reposition shifts the
            // later heroes left. This keeps hero cells in the first Count children, matching the
            // list order, which AddBottomHeroGridCell relies on.
            for (int i = 0; i < m_selectedHeroId.Count; i++)
            {
                if(heroId == m_selectedHeroId[i])
                {
                    m_selectedHeroId.Remove(heroId);
                    _isRemoved =  m_battleHeroGrid.RemoveChild(m_battleHeroGrid.GetChild(i));
                    UnityEngine.Object.DestroyImmediate(m_battleHeroGrid.GetChild(i).gameObject);
                    CreateEmptyShow();
                    m_battleHeroGrid.Reposition();
                }
            }

            for (int i = 0; i < m_allHeroCell.Count;i++ )
            {
                if(m_allHeroCell[i].HeroId == heroId)
                {
                    m_allHeroCell[i].IsInTeam = false;
                }
            }

            return _isRemoved;
        }

        void AddBottomHeroGridCell(int heroId)
        {
            // Fills the first placeholder in place: with 3 heroes chosen, children 0 to 2 hold
            // them and child 3 is reused. The id is appended afterwards, so the index equals the
            // old count.
            int _index = m_selectedHeroId.Count;
            Transform child = m_battleHeroGrid.GetChild(_index);
            if (child != null)
            {
                UIZhengBaTeamHeroCell _cell = child.gameObject.GetComponent<UIZhengBaTeamHeroCell>();
                Hero hero = HeroManager.Instance.GetHero(heroId);
                _cell.Init(hero, true, false);
            }

            m_selectedHeroId.Add(heroId);
        }

        //Click
        public void OnClickOneKeyToChange()
        {
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage != 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "onlyChangeBeforeBattle"));
                return;
            }

            //快速选择后刷新UI
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            heroList.Sort(delegate(Hero a, Hero b)
                {
                    return b.FightPower.BaseValue - a.FightPower.BaseValue;
                });

            m_selectedHeroId.Clear();
            // Takes the top seven by fight power, or every hero when fewer are owned; 5 heroes
            // give a 5-hero team and 2 empty slots.
            for (int i = 0; i < m_teamHeroNum;i++ )
            {
                if(i < heroList.Count)
                {
                    m_selectedHeroId.Add(heroList[i].Id);
                }
            }

            //刷新选中列表
            RefreshTopSelectedHero();
            RefreshBottomSelectedHero();
        }

        public void OnClickSaveChange()
        {
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage != 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "onlyChangeBeforeBattle"));
                return;
            }

            // Saving is refused once the snapshot's no-change time is earlier than the server's
            // current UTC time; the values are compared directly, so they must share units.
            long noChangeTime = m_zhenRongInfo.NoChangeTime;
            if( noChangeTime < ServerTimerTool.ServerUtcNow)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "beginBattleCannotChange"));
                return;
            }

            List<ChapionsHero> requestHero = new List<ChapionsHero>();
            //生成数据
            for (int i = 0; i < m_selectedHeroId.Count;i++ )
            {
                ChapionsHero hero = new ChapionsHero();
                hero.InitData(m_selectedHeroId[i], i + 1);
                requestHero.Add(hero);
            }

            ChampionsManager.Instance.SaveChampionsZhenRong(requestHero, OnSaveZhengRongCallBack, null);
        }

        public void OnSaveZhengRongCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only code 0 is handled; any other code leaves the snapshot as it was and shows no
            // message here.
            if (errorCode == 0)
            {
                m_zhenRongInfo = ChampionsManager.Instance.ChampionsZhenRongInfo;//那新的数据
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "saveSucceed"));
            }
        }

        /// <summary>
        /// A selected hero is removed and true is returned. An unselected hero is added if fewer
        /// than seven are chosen, and false is returned; with a full team nothing changes and true
        /// is returned. The full-team message also appears right after the seventh hero is added.
        /// Outside stage 0 the method returns false.
        /// </summary>
        public bool OnClickTopHeroCell(int heroId)
        {
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage == 0 )
            {
                var startTime = ChampionsManager.Instance.StartTime;

                //移除上面队伍一个英雄
                bool removeSucceess = RemoveBottomHeroGridCell(heroId);
                if (!removeSucceess && m_selectedHeroId.Count < m_teamHeroNum)
                {
                    //加入下面队伍一个英雄
                    AddBottomHeroGridCell(heroId);
                }
                else
                {
                    removeSucceess = true;
                }

                if (m_selectedHeroId.Count >= m_teamHeroNum)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "canNotAddPeople"));
                }

                return removeSucceess;
            }
            return false;
        }

        public bool OnClickBottomHeroCell(int heroId)
        {
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage == 0)
                return RemoveBottomHeroGridCell(heroId);
            else
                return false;
        }
    }
}
