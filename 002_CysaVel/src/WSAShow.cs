/*
 * Displays announcement data in one of two layouts, chosen by IsNeedTop. Init rejects null or
 * empty data. The tab layout clones m_uibutton once per announcement and names each clone by its
 * index, and OnClickButton parses that name back to show the matching title and text. The other
 * layout shows only the first announcement.
 */
using System;
using UnityEngine;

public class WSAShow : MonoBehaviour 
{

    public GameObject m_tab;
    public UIScrollView m_tabSc;
    public UIScrollView m_decsSc;
    public UIGrid m_tabgrid;

    public UILabel m_titlelab;
    public UILabel m_decslab;
    public GameObject m_uibutton;

    public GameObject m_notab;
    public UIScrollView m_notabSc;
    public UILabel m_notitlelab;
    public UILabel m_nodecslab;

    private AnnounceDate m_data;

	// Use this for initialization
	void Start () 
    {
        
	}

    public void Init(AnnounceDate a)
    {
        if (a == null || a.Announceinfos.Count <= 0)
        {
            CysaVel.LogFact.Inst().LogError("公告数据为空");
            return;
        }
        m_data = a;
        m_tab.gameObject.SetActive(m_data.IsNeedTop);
        m_notab.gameObject.SetActive(!m_data.IsNeedTop);
        if (m_data.IsNeedTop)
        {
            InitTab();
        }
        else
        {
            InitNotab();
        }
    }

    private void InitTab()
    {
        int index = 0;
        foreach (AnnounceSingleInfo aa in m_data.Announceinfos)
        {
            GameObject ui = UITools.CreatObj(m_uibutton);
            ui.gameObject.SetActive(true);
            UITools.AddChild(ui, m_tabgrid.gameObject);
            // The name is the lookup key: with three entries the buttons are named 0, 1 and 2, and
            // clicking 2 shows Announceinfos[2].
            ui.name = index.ToString();
            ui.GetComponentInChildren<UILabel>().text = aa.ButtonTitle;
            if (index == 0)
            {
                // Selecting the first button here fills the detail labels before any click.
                OnClickButton(ui);
            }
            index++;
        }

        m_tabgrid.enabled = true;
        m_tabgrid.Reposition();
        m_tabSc.ResetPosition();
    }

    private void InitNotab()
    {
        m_notitlelab.text = m_data.Announceinfos[0].AnnounceTitle;
        m_nodecslab.text = m_data.Announceinfos[0].AnnounceDecs;
        m_notabSc.enabled = true;
        m_notabSc.ResetPosition();
        
    }

    
    public void OnClickButton(GameObject g)
    {
        int index = 0;
        // If the name does not parse, index stays 0 and the first announcement is shown.
        int.TryParse(g.name.ToString(),out index);
        m_titlelab.text = m_data.Announceinfos[index].AnnounceTitle;
        m_decslab.text = m_data.Announceinfos[index].AnnounceDecs;
        m_decsSc.enabled = true;
        m_decsSc.ResetPosition();
    }

}
