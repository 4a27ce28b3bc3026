/*
 * Hosts the talisman page with five tabs, each tab's content loaded on demand from a prefab under
 * UI/Pages/Talisman and parented under its own container. Open reads an optional type option, and
 * Init clamps it to 1–5, builds the top bars, turns on the matching toggle and builds that tab's
 * content. A later toggle change builds a tab the first time it is selected and calls Show on its
 * UINetTalisman each time. toggleHistory records which tabs have been built and m_contentList maps
 * each built tab to its component, so no tab is built twice.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel;


/// <summary>
/// 法宝界面
/// </summary>
public class UITalisman : UIPage
{
    public GameObject widget;
    //根节点
    public Transform equipContent; //装备
    public Transform rebuildContent; //重铸
    public Transform resetContent; //洗炼
    public Transform replaceContent; //置换
    public Transform advanceContent; //进阶

    public List<UIToggle> toggleList;                     
    private long m_lastChoseTalismanId = 0;
    private UIToggle lastToggle; //上一次选中的toggle
    private Dictionary<TalismanToggleType, UINetTalisman> m_contentList = new Dictionary<TalismanToggleType, UINetTalisman>();
    private List<TalismanToggleType> toggleHistory;
    /// <summary>
    /// 1 is the equip tab, used when no type option is given.
    /// </summary>
    private int openType = 1;


    public long LastChoseTalismanId 
    {
        set
        { 
            m_lastChoseTalismanId = value;
        }
        get
        {
            return m_lastChoseTalismanId;
        }
    }

    private void Init()
    {
        toggleHistory = new List<TalismanToggleType>();
        CreatTop();

        if (openType>5)  //保护下标越界
        {
            openType = 5;
        }
        if (openType<1)
        {
            openType = 1;
        }

        // toggleList has to hold the five toggles in tab order (equip, rebuild, reset, replace,
        // advance), since index openType-1 must match the switch below.
        toggleList[openType-1].value = true; //将相应toggle设置为true

        switch (openType)  //初始化选中toggle的内容
        {
            case 2:  //重铸类型
                InitToggleContent("ReBuildContent", rebuildContent, TalismanToggleType.Rebuild);
                break;
            case 3:  //洗炼类型
                InitToggleContent("ResetContent", resetContent, TalismanToggleType.Reset);
                break;
            case 4:  //置换类型
                InitToggleContent("ReplaceContent", replaceContent, TalismanToggleType.Replace);
                break;
            case 5:  //进阶类型
                InitToggleContent("AdvanceContent", advanceContent, TalismanToggleType.Advance);
                break;
            default:  //默认装备类型
                InitToggleContent("EquipContent", equipContent, TalismanToggleType.Equip);
                break;
        }
    }

    public override void Open(string options)
    {  
        base.Open(options);

        if (m_options.ContainsKey("type"))  // 获取将要打开的类型
        {
            // A non-numeric value makes TryParse write 0, which Init raises to 1, the equip tab; a
            // value of 9 is lowered to 5, the advance tab.
            int.TryParse(m_options["type"], out openType); 
        }

        Init();   
	}

    public override void DoClose()
    {
        // Clears the manager's LastChoseTalismanId; the page's own LastChoseTalismanId property is
        // left as it is.
        TalismanManager.Instance.LastChoseTalismanId = 0;
        base.DoClose();
    }

    // 创建 content 并挂到 parent 下
    private GameObject InitToggleContent(string prefabName, Transform parent, TalismanToggleType type)
    {
        GameObject content = UITools.CreatObj("UI/Pages/Talisman/" + prefabName);
        UnityTools.InitTransform(content.transform);
        content.SetActive(true);
        UITools.AddChildSafe(content, parent.gameObject);
        // Both checks keep the history and the component map free of duplicates when a tab is
        // built again for the same type.
        if (!toggleHistory.Contains(type))
        {
            toggleHistory.Add(type);
        }
        if (!m_contentList.ContainsKey(type))
        {
            m_contentList.Add(type, content.GetComponent<UINetTalisman>());
        }
        return content;
    }

    public void OnToggleChange(UIToggle toggle, TalismanToggleType type)
    {
        // Selecting the toggle already in use does nothing.
        if (lastToggle == toggle)
        {
            return;
        }
        string contentName = string.Empty;
        Transform parentTrans;
        GameObject content;
        switch (type)
        {
            case TalismanToggleType.Equip:
                contentName = "EquipContent";
                parentTrans = equipContent;
                break;
            case TalismanToggleType.Rebuild:
                contentName = "ReBuildContent";
                parentTrans = rebuildContent;
                break;
            case TalismanToggleType.Reset:
                contentName = "ResetContent";
                parentTrans = resetContent;
                break;
            case TalismanToggleType.Replace:
                contentName = "ReplaceContent";
                parentTrans = replaceContent;
                break;
            case TalismanToggleType.Advance:
                contentName = "AdvanceContent";
                parentTrans = advanceContent;
                break;
            default:
                contentName = "EquipContent";
                parentTrans = equipContent;
                // An unlisted type returns here, so nothing is built or shown and lastToggle keeps
                // its old value.
                return;
        }
        // Content is built only when the toggle is switching on and the tab has not been built
        // before, while Show below runs whenever the tab has a component, whether the toggle is
        // turning on or off.
        if (!toggleHistory.Contains(type) && toggle.value)
        {
            LogFact.Inst().LogMsg("content=" + contentName + "  type=" + type);
            content = InitToggleContent(contentName, parentTrans, type);
        }
        if (m_contentList.ContainsKey(type))
        {
            m_contentList[type].Show();
        }
        lastToggle = toggle;
    }

    private void CreatTop()
    {
        GameObject top = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
        PageTopBar pageTopBar = top.GetComponent<PageTopBar>();

        pageTopBar.Init("baowu_img_taitouzi_3", this, Close, ClosePagesRetainBottom, null);
        UITools.AddChild(top, widget);

        pageTopBar.SetAnchorByParent();
        GameObject topBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
        topBar.GetComponent<TopBar>().Init(
                    new List<TopBar.TopType> { 
                        TopBar.TopType.MONEY,
                        TopBar.TopType.RUBY,
                    },
                    distance: 20,
                    s: TopBar.ShowType.NORMAL
                );

        UITools.AddChildAutoDepth(topBar, pageTopBar.m_topbarRoot);
    }

	/// <summary>
	/// Clears the tab history and resets the manager's curShowHero when the page object is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{
        if (toggleHistory != null)
        {
            toggleHistory.Clear();
            toggleHistory = null;
        }
        TalismanManager.Instance.curShowHero = null;
	}
}
