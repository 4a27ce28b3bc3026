/*
 * Runs a drop-down picker for either the team purpose or the team level limit and keeps the choice
 * in m_curChosedValue for GetCurValue. For purpose, Init builds the options from the team purpose
 * dictionary, filtered by union membership, module unlocks and the treasure switch. For level, it
 * takes the value from the team module's requirement or from the current team, and RefreshLevels
 * fills the level options. Each option's GameObject name holds its value as text, which
 * OnChoseItemClick parses back before it closes the menu and calls the optional callback. Opening
 * the menu is allowed only outside a team or for the team leader.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamOptionPopList : MonoBehaviour
    {
        public enum TeamOptionType
        {
            PURPOSE,
            LEVEL,
        };

        public UILabel m_optionName;
        public UILabel m_curValue;
        public UITweener m_downRoot;

        public GameObject m_chosePref;

        public GameObject m_downImg;

        public UIScrollView m_scrollView;

        public UIGrid m_grid;

        /// <summary>
        /// Whether the drop-down is showing; OnClick uses it to toggle between OpenMenu and
        /// CloseMenu.
        /// </summary>
        private bool m_isOpened;
        private TeamOptionType m_optionType;
        /// <summary>
        /// Holds a purpose id (-1 for all purposes) or a level, depending on m_optionType.
        /// </summary>
        private int m_curChosedValue;

        private Void_Void m_callback;

        public void Init(TeamOptionType type, Void_Void callback = null, bool forDragonTreasure = false)
        {
            m_callback = callback;
            // Closed on every Init so a rebuilt list starts collapsed.
            CloseMenu();
            m_optionType = type;
            switch(type)
            {
                case TeamOptionType.PURPOSE:
                    m_optionName.text = LanguageManager.Instance.GetText("team", "teamPurpose");
                    // idx is the purpose to preselect: -1 outside a team, the team's purpose
                    // inside one. isUnlock tells whether that purpose is still open to this
                    // player.
                    int idx = -1;
                    bool isUnlock = true;
                    if (TeamManager.Instance.IsInTeam)
                    {
                        idx = TeamManager.Instance.TeamPurpose;
                        // Module 40007 is gated by the QieCuo manager instead of module unlock.
                        if (DictDataManager.Instance.dictTeamPurpose.Dict[idx].moduleId == (int)DictModuleEnum.QIECUO)
                        {
                            isUnlock = QieCuoDataManager.Instance.IsOpenQieCuo;
                        }
                        else
                        {
                            isUnlock = ModuleManager.Instance.IsUnlock((DictModuleEnum)DictDataManager.Instance.dictTeamPurpose.Dict[idx].moduleId);
                        }
                    }
                    string str = string.Empty;
                    UITools.CleanParentChlid(m_grid.gameObject);
                    // Treasure mode lists only Dragon_Treasure, and only when its module is
                    // unlocked; that entry is then selected. If it is locked, the grid stays empty
                    // and the shown value is blank.
                    if(forDragonTreasure)
                    {
                        idx = (int)DictTeamPurposeEnum.Dragon_Treasure;
                        //龙岛宝藏只有单个可选项
                        foreach (KeyValuePair<int, DictTeamPurpose.Model> kvp in DictDataManager.Instance.dictTeamPurpose.Dict)
                        {
                            if (kvp.Value.id == (int)DictTeamPurposeEnum.Dragon_Treasure && ModuleManager.Instance.IsUnlock((DictModuleEnum)kvp.Value.moduleId))
                            {
                                int id = kvp.Value.id;
                                GameObject obj = UITools.CreatObj(m_chosePref);
                                obj.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                                obj.SetActive(true);
                                obj.name = id.ToString();
                                obj.GetComponent<UILabel>().text = DictDataManager.Instance.dictModule.GetModel(kvp.Value.moduleId).name;
                                UIDragScrollView dragScrollView = obj.AddComponent<UIDragScrollView>();
                                dragScrollView.scrollView = m_scrollView;
                                m_grid.AddChild(obj.transform);
                                obj.transform.localScale = Vector3.one;
                                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);

                                idx = kvp.Value.id;
                                str = obj.GetComponent<UILabel>().text;
                                m_curChosedValue = kvp.Value.id;
                            }
                        }
                    }
                    else
                    {
                        // Outside a team an extra all-purposes entry with id -1 comes first; idx
                        // is also -1 there, so this entry starts selected.
                        if (!TeamManager.Instance.IsInTeam)
                        {
                            int id = -1;
                            GameObject obj = UITools.CreatObj(m_chosePref);
                            obj.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                            obj.SetActive(true);
                            obj.name = id.ToString();
                            obj.GetComponent<UILabel>().text = LanguageManager.Instance.GetText("team", "purposeAll");
                            m_grid.AddChild(obj.transform);
                            obj.transform.localScale = Vector3.one;
                            obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);

                            if (id == idx || !isUnlock)
                            {
                                idx = id;
                                str = obj.GetComponent<UILabel>().text;
                                m_curChosedValue = id;
                            }
                        }

                        // A union id of 0 means no union, which drops the three union purposes
                        // below.
                        long myUnionId = TeamManager.Instance.GetMyUnionId();
                        foreach (KeyValuePair<int, DictTeamPurpose.Model> kvp in DictDataManager.Instance.dictTeamPurpose.Dict)
                        {
                            //未加入公会，剔除公会战、公会关卡、内讧组队
                            if(myUnionId == 0 && (kvp.Value.moduleId == (int)DictModuleEnum.Defend_Task || kvp.Value.moduleId == (int)DictModuleEnum.Challenge_Tian || kvp.Value.moduleId == (int)DictModuleEnum.Challenge_Di))
                                continue;
                            // Treasure purposes are listed only while the in-team treasure switch
                            // is on.
                            if (kvp.Value.moduleId == (int)DictModuleEnum.DRAGON_TREASURE && !ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.TreasureInTeam))
                                continue;

                            bool using_isUnlock = false;

                            // The same unlock rule applies here as for the team's own purpose
                            // above.
                            if (kvp.Value.moduleId == (int)DictModuleEnum.QIECUO)
                            {
                                using_isUnlock = QieCuoDataManager.Instance.IsOpenQieCuo;
                            }
                            else
                            {
                                using_isUnlock = ModuleManager.Instance.IsUnlock((DictModuleEnum)kvp.Value.moduleId);
                            }


                            if (using_isUnlock)
                            {
                                int id = kvp.Value.id;
                                GameObject obj = UITools.CreatObj(m_chosePref);
                                obj.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                                obj.SetActive(true);
                                obj.name = id.ToString();
                                obj.GetComponent<UILabel>().text = DictDataManager.Instance.dictModule.GetModel(kvp.Value.moduleId).name;
                                UIDragScrollView dragScrollView = obj.AddComponent<UIDragScrollView>();
                                dragScrollView.scrollView = m_scrollView;
                                m_grid.AddChild(obj.transform);
                                obj.transform.localScale = Vector3.one;
                                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);

                                // An entry is selected when it matches the team's purpose. When
                                // that purpose is locked, every listed entry matches, so the last
                                // one iterated ends up selected.
                                if (id == idx || !isUnlock)
                                {
                                    idx = id;
                                    str = obj.GetComponent<UILabel>().text;
                                    m_curChosedValue = id;
                                }
                            }
                        }
                    }

                    // Blank when no entry was selected, for example when the team's purpose was
                    // filtered out of the list.
                    m_curValue.text = str;

                    break;
                case TeamOptionType.LEVEL:
                    m_optionName.text = LanguageManager.Instance.GetText("team", "teamlevelLMT");
                    // Outside a team the level starts at the team module's required player level;
                    // inside one it is the team's current limit.
                    int limitLevel = DictDataManager.Instance.dictModule.GetModel((int)DictModuleEnum.TEAM).needPlayerLevel;
                    m_curChosedValue = limitLevel;
                    if (TeamManager.Instance.IsInTeam)
                    {
                        m_curChosedValue = TeamManager.Instance.TeamLimitLevel;                        
                    }
                    m_curValue.text = m_curChosedValue.ToString();
                    break;
                default:
                    break;
            }
            //只有队长或者玩家本身没有组队时才可以选
            if((TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader()) || !TeamManager.Instance.IsInTeam)
            {
                m_downImg.SetActive(true);
            }
            else
            {
                m_downImg.SetActive(false);
            }
        }
        public void RefreshLevels(int start, int end)
        {
            UITools.CleanParentChlid(m_grid.gameObject);
            // Both ends are inclusive; for example, 20 to 25 gives six entries named "20" through
            // "25".
            for (int i = start; i <= end; ++i)
            {
                GameObject obj = UITools.CreatObj(m_chosePref);
                obj.SetActive(true);
                obj.name = i.ToString();
                obj.GetComponent<UILabel>().text = LanguageManager.Instance.GetText("common", "level") + i.ToString();
                obj.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                m_grid.AddChild(obj.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);
            }
            //自动组队时修改当前等级limit
            if (!TeamManager.Instance.IsInTeam)
            {
                // Inside a team, the value set by Init or SetCurLevel is kept.
                m_curChosedValue = start;
                m_curValue.text = m_curChosedValue.ToString();
            }
        }

        void OnClick()
        {
            //只有队长或者自动组队才能选
            if (TeamManager.Instance.IsInTeam && !TeamManager.Instance.IsMyselfLeader())
            {
                return;
            }
            if(!m_isOpened)
            {
                OpenMenu();
            }
            else
            {
                CloseMenu();
            }
        }
        public void OpenMenu()
        {
            m_isOpened = true;
            m_downRoot.gameObject.SetActive(true);
            m_downRoot.ResetToBeginning();
            m_downRoot.PlayForward();
        }
        public void CloseMenu()
        {
            m_isOpened = false;
            m_downRoot.gameObject.SetActive(false);
        }

        public void OnChoseItemClick(GameObject obj)
        {
            // Item names hold the numeric value, so this gives the purpose id (-1 for all) or the
            // level.
            m_curChosedValue = int.Parse(obj.name);
            // A level shows the number itself; a purpose shows the item's label text.
            if(m_optionType == TeamOptionType.LEVEL)
            {
                m_curValue.text = m_curChosedValue.ToString();
            }
            else
            {
                m_curValue.text = obj.GetComponent<UILabel>().text;
            }
            CloseMenu();
            // Runs after the value and the menu are updated, so the callback can read GetCurValue.
            if(m_callback != null)
            {
                m_callback();
            }
        }

        public void SetPurposeType(int p)
        {
            m_curChosedValue = p;
            // -1 is the all-purposes entry and has no dictionary row.
            if(p == -1)
            {
                m_curValue.text = LanguageManager.Instance.GetText("team", "purposeAll");
            }
            else
            {
                // Any other id is looked up as a purpose row, and that row's module gives the
                // name.
                DictTeamPurpose.Model model = DictDataManager.Instance.dictTeamPurpose.GetModel(p);
                m_curValue.text = DictDataManager.Instance.dictModule.GetModel(model.moduleId).name;
            }
        }

        public void SetCurLevel(int level)
        {
            m_curChosedValue = level;
            m_curValue.text = m_curChosedValue.ToString();
        }

        public int GetCurValue()
        {
            return m_curChosedValue;
        }
    }
}
