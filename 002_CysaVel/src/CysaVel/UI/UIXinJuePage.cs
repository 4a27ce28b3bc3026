/*
 * Runs the hero page for these entries: it builds one UIXinJueCell per entry of the current hero
 * into a tab list, and shows either a star-up panel or an activation panel for the selected entry
 * under m_screenWg. A tab selection goes through OnClickXinJueCell to RefreshMethod, which picks
 * the panel by StarLv. Activation calls XinJueManager.StarUp directly, while star-up opens
 * UIXinJueStarUpBox, whose callback StarUpRefresh redraws the cell and the panel. m_heroId,
 * m_methodId and m_xinJues are shared state that each rebuild reads.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIXinJuePage : MonoBehaviour
    {
        public UIScrollView m_heroScroll;
        public UIGrid m_heroGrid;
        public UIScrollView m_methodScroll;
        public UIGrid m_methodGrid;
        public UIWidget m_screenWg;
        public UITab m_tab;
        GameObject m_topBar;
        int m_curShowHeroIndex;
        /// <summary>
        /// The stored index always changes, but the hero switch runs only when the index lies
        /// inside m_allHeros and names a different hero. Example: with m_allHeros [101, 205] and
        /// hero 101 showing, setting 1 makes 205 current, rebuilds its list, shows its first entry
        /// and passes 205 to the change callback.
        /// </summary>
        int CurShowHeroIndex
        {
            get { return m_curShowHeroIndex; }
            set
            {
                m_curShowHeroIndex = value;
                if(m_curShowHeroIndex>=0&&m_curShowHeroIndex<m_allHeros.Count&&m_heroId!=m_allHeros[m_curShowHeroIndex])
                {
                    m_heroId = m_allHeros[m_curShowHeroIndex];
                    RefreshHero(m_allHeros[m_curShowHeroIndex]);
                    SetHeroOffset(m_curShowHeroIndex);
                    RefreshHeroMethod(m_heroId);
                    m_changeShowHeroCallBack(m_heroId);
                }
            }
        }
        int m_methodId;
        int m_heroId;
        int m_curShowXinJueIndex;
        List<SkillHeroCell> m_heroSkillCell = new List<SkillHeroCell>();
        List<int> m_allHeros = new List<int>();
        List<UIXinJueCell> m_xinJueCells = new List<UIXinJueCell>();
        List<XinJue> m_xinJues;

        Void_Int m_changeShowHeroCallBack;
        /// <summary>
        /// Keeps only the first callback: while one is set, later calls add nothing.
        /// </summary>
        public void AddChangeShowHeroCallBack(Void_Int changeCallBack)
        {
            if (m_changeShowHeroCallBack == null)
            {
                m_changeShowHeroCallBack += changeCallBack;
            }
        }

        // Opened as a page of its own (OpenXinJuePage), it shows the hero its options name.
        void Start()
        {
            UIPage page = GetComponent<UIPage>();
            if (page != null && !string.IsNullOrEmpty(page.GetOptionValue("heroId")))
            {
                Init(int.Parse(page.GetOptionValue("heroId")));
            }
        }

        /// <summary>
        /// m_heroId is set first because InitPlayerHeroMethod reads it to fetch the list.
        /// </summary>
        public void Init(int heroId)
        {
            m_heroId = heroId;
            createTopBar();
            InitPlayerHero();
            InitPlayerHeroMethod();
        }

        void createTopBar()
        {
        }

        void InitPlayerHero()
        {
        }



        /// <summary>
        /// Rebuilds the list from scratch: grid children, the tab list and the cell list are all
        /// cleared first, so a second call for another hero leaves no cells of the previous one.
        /// Cell i gets tab index i, which keeps each tab index equal to the position in m_xinJues
        /// that OnClickXinJueCell looks up.
        /// </summary>
        void InitPlayerHeroMethod()
        {
            m_xinJues = XinJueManager.Instance.GetXinJueList(m_heroId);
            UITools.CleanParentChlid(m_methodGrid.gameObject);
            m_tab.m_tabs.Clear();
            m_xinJueCells.Clear();
            for (int i = 0; i < m_xinJues.Count; i++)
            {
                        GameObject methodObj = UITools.CreatObj("UI/Pages/XinJue/UIXinJueCell");
                        if (methodObj != null)
                        {
                           // UIDragScrollView lets a drag that starts on a cell scroll the NGUI
                           // scroll view.
                           methodObj.AddComponent<UIDragScrollView>();
                            UIXinJueCell xinjue = methodObj.GetComponent<UIXinJueCell>();
                            
                            if (xinjue != null)
                            {
                                xinjue.Init(m_xinJues[i].Id, i);

                                m_xinJueCells.Add(xinjue);
                            }
                            m_tab.m_tabs.Add(xinjue.m_tabCell);
                        }
                        UITools.AddChild(methodObj, m_methodGrid.gameObject);
            }
            m_methodGrid.enabled = true;
            m_methodGrid.Reposition();
            // Tab 0 is the starting tab, and OnClickXinJueCell is the handler for later
            // selections.
            if (m_tab.m_tabs.Count > 0)
            {
                m_tab.Init(0, OnClickXinJueCell);
            }
          
        }

        /// <summary>
        /// Replaces whatever panel sits under m_screenWg. The new panel's star-up button leads to
        /// OnClickXinJueStarUp, which opens the star-up box.
        /// </summary>
        void InitMethodStarUpInfo()
        {
            UITools.CleanParentChlid(m_screenWg.gameObject);
            GameObject starUp = UITools.CreatObj("UI/Pages/XinJue/UIXinJueStarUp");
            UITools.AddChildSafeAutoDepth(starUp, m_screenWg);
            UIXinJueStarUp starUpCell = starUp.GetComponent<UIXinJueStarUp>();
            if (starUpCell != null)
            {
                starUpCell.Init(m_methodId);
                starUpCell.AddStarUpCallBack(OnClickXinJueStarUp);
            }
        }

        /// <summary>
        /// Used for an entry that is not yet activated. Its button calls OnXinJueStarUp, so
        /// activation is sent as a StarUp request for the current m_methodId.
        /// </summary>
        void InitMethodActiveInfo()
        {
            UITools.CleanParentChlid(m_screenWg.gameObject);
            GameObject actived = UITools.CreatObj("UI/Pages/XinJue/UIXinJueActive");
            UITools.AddChildAutoDepth(actived, m_screenWg);
            UIXinJueActive activedCell = actived.GetComponent<UIXinJueActive>();
            if (activedCell != null)
            {
                 activedCell.Init(m_methodId);
                 activedCell.AddActiveCallBack(OnXinJueStarUp);
            }
        }

        void RefreshMethodCell(int id,bool ShowActiveEffect=false)
        {
            foreach (UIXinJueCell conCell in m_xinJueCells)
            {
                if (conCell.XinJueId == id)
                {
                    conCell.Refresh();
                    if (ShowActiveEffect)
                    {
                        conCell.ShowActiveEffect();
                    }
                }
            }
        }

        /// <summary>
        /// A StarLv of 0 or above means the entry is activated and gets the star-up panel; below 0
        /// gets the activation panel. Example: StarLv -1 shows activation, and StarLv 2 shows
        /// star-up.
        /// </summary>
        void RefreshMethod(int id)
        {
            m_methodId = id;
            XinJue method = XinJueManager.Instance.GetXinJue(m_heroId, m_methodId);
            if (method.StarLv >= 0)
            {
                InitMethodStarUpInfo();
            }
            else
            {
                InitMethodActiveInfo();
            }
        }

        /// <summary>
        /// After rebuilding the list it shows the first entry of the new list, whatever was
        /// selected before.
        /// </summary>
        public void RefreshHeroMethod(int heroId)
        {
            m_heroId = heroId;
            InitPlayerHeroMethod();
            RefreshMethod(m_xinJues[0].Id);
        }

        void RefreshHero(int heroId)
        {
            foreach (SkillHeroCell cell in m_heroSkillCell)
            {
                if (cell.HeroId == heroId)
                {
                    cell.m_Toggle.value = true;
                }
            }
        }

        void SetHeroOffset(int showHeroIndex)
        {
        }

        public void OnClickUpArrow()
        {
            if (CurShowHeroIndex > 0)
            {
                CurShowHeroIndex -= 1;
            }
        }

        public void OnClickDownArrow()
        {
            if (CurShowHeroIndex < m_heroSkillCell.Count-1)
            {
                CurShowHeroIndex += 1;
            }
        }

        /// <summary>
        /// Finds the hero in m_heroSkillCell and moves to that position. With no match the index is
        /// left as it is, and the setter ignores a hero that is already showing.
        /// </summary>
        public void OnClickHeroIcon(int heroId)
        {
            for (int i = 0; i < m_heroSkillCell.Count; i++)
            {
                if (heroId == m_heroSkillCell[i].HeroId)
                {
                    CurShowHeroIndex = i;
                }
            }
        }

        /// <summary>
        /// The index is a tab index, which equals the list position. An entry that is not open
        /// returns false and leaves the panel unchanged; an open entry switches the panel and
        /// returns true to the tab.
        /// </summary>
        public bool OnClickXinJueCell(int index)
        {
            if (XinJueManager.Instance.GetXinJue(m_xinJues[index].Id).IsOpen())
            {
                RefreshMethod(m_xinJues[index].Id);
                return true;
            }
            return false;
        }

        public void OnXinJueStarUp()
        {
                    XinJueManager.Instance.StarUp(m_methodId, 0, OnXinJueStarUpCallBack, null);
        }

        /// <summary>
        /// Only errorCode 0 counts as success. The cell then plays the glow and the panel is
        /// rebuilt, which brings up the star-up panel once the record's StarLv is no longer
        /// negative.
        /// </summary>
        public void OnXinJueStarUpCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshMethodCell(m_methodId,true);
                RefreshMethod(m_methodId);
            }
        }
        public void OnClickXinJueStarUp()
        {
            UIPage page=UIPageManager.Instance.OpenPage("XinJue/UIXinJueStarUpBox", "xinJueId=" + m_methodId, true);
            if (page != null)
            {
                UIXinJueStarUpBox box = page.GetComponent<UIXinJueStarUpBox>();
                box.AddStarUpCallBack(StarUpRefresh);
            }
        }

        /// <summary>
        /// Order matters: RefreshMethod rebuilds the panel under m_screenWg before
        /// StarUpToMaxShowEffect searches there for a UIXinJueStarUp to play the max-level effect
        /// on.
        /// </summary>
        public void StarUpRefresh()
        {
            RefreshMethodCell(m_methodId,false);
            RefreshMethod(m_methodId);
            StarUpToMaxShowEffect();
        }

        void StarUpToMaxShowEffect()
        {
            XinJue xinJue = XinJueManager.Instance.GetXinJue(m_methodId);
            if (xinJue.StarLv == xinJue.MaxStarLv)
            {
                UIXinJueStarUp starUp = m_screenWg.gameObject.GetComponentInChildren<UIXinJueStarUp>();
                if (starUp != null)
                {
                    starUp.MaxLvEffect();
                }
            }
        }

        /// <summary>
        /// The page opens only when the module is unlocked, and Start parses the heroId option set
        /// here.
        /// </summary>
        public static void OpenXinJuePage(int heroId)
        {
            if(ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE))
            UIPageManager.Instance.OpenPage("XinJue/UIXinJuePage", "heroId=" + heroId,true);
        }
    }
}
