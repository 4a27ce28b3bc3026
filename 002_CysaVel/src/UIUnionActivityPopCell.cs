/*
 * Drives one difficulty row in the union activity popup: it shows the difficulty title, the reward
 * icons in its own scroll grid, and either a start button or a lock label depending on union
 * level. Pressing the button as a union member sends a team confirm for the stored copy id. It
 * then starts a ten-second countdown in Update and reports true to the page through m_updatePage.
 * When the countdown runs out, it reports false. The page answers by calling SetBtnType on the
 * other cells.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

public class UIUnionActivityPopCell : MonoBehaviour
{
    public delegate void UpDatePage(int index, bool type);
    public UILabel m_title;
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public GameObject m_btnObj;
    public UILabel m_openLevelLab;
    public UILabel m_btnLab;
    public UILabel m_btnLabGray;
    public GameObject m_btn;
    public GameObject m_btnGray;
    private int m_activityId;
    private int m_difficult;
    private int m_copyId;
    private bool m_retain;
    private int m_index;
    /// <summary>
    /// Set by the page; RefreshPage does nothing while it is null.
    /// </summary>
    public UpDatePage m_updatePage;
    private int m_openLevel = 2;
    private int m_unionLevel = 3;
    private int m_type = 1;
    private float m_time = 10;
    private int type;

    /// <summary>
    /// Counts down from m_time while m_retain is set and shows whole seconds, so a value of 3.4
    /// shows 3. Once the value falls below zero, the timer resets to 10 and the page is told to
    /// restore the other buttons.
    /// </summary>
    void Update()
    {
        if (m_retain)
        {
            if (m_time >= 0)
            {
                m_btnLab.text = string.Format(LanguageManager.Instance.GetText("union", "battleCd"), (int)m_time);
                m_time -= Time.smoothDeltaTime;
            }
            else
            {
                m_retain = false;
                m_time = 10;
                m_btnLab.text = LanguageManager.Instance.GetText("union", "startBattle");
                RefreshPage(false);
            }
        }
    }

    public void Init(UIScrollView scrollView, CysaVel.UnionManager.UnionOneActivityInfo info, int type, int id,int index)
    {
        m_btnLab.text = LanguageManager.Instance.GetText("union", "startBattle");
        m_btnLabGray.text = LanguageManager.Instance.GetText("union", "startBattle");
        m_activityId = id;
        m_difficult = info.itemId;
        m_copyId = info.copyId;
        // Difficulties other than 1, 2 and 3 leave the title label untouched.
        SetDifficultTitle(info.itemId);
        m_openLevel = info.openLevel;
        m_unionLevel = info.unionLevel;
        m_type = type;
        m_index = index;
        // The row is unlocked when openLevel is at most unionLevel, for example 2 against 3.
        // Otherwise the button stays hidden and the lock label shows the level needed.
        if(m_openLevel <= m_unionLevel)
        {
            m_btnObj.SetActive(true);
        }
        else
        {
            m_openLevelLab.gameObject.SetActive(true);
            m_openLevelLab.text = string.Format(LanguageManager.Instance.GetText("union", "unlockLevel"), m_openLevel);
        }
        SetScroll(scrollView,info.rewards);
    }

    private void SetDifficultTitle(int difficult)
    {
        switch(difficult)
        {
            case 1:
                m_title.text = LanguageManager.Instance.GetText("union","difficult1");
                break;

            case 2:
                m_title.text = LanguageManager.Instance.GetText("union","difficult2");
                break;

            case 3:
                m_title.text = LanguageManager.Instance.GetText("union","difficult3");
                break;
        }
    }

    private void SetScroll(UIScrollView scrollView,List<CysaVel.PB.SingleObject> rewards)
    {
        foreach(CysaVel.PB.SingleObject item in rewards)
        {
            CysaVel.Reward reward = new CysaVel.Reward(item.classId,item.objId,item.valNum);
            ItemIcon itemicon = IconFact.CreateRewardItemIcon(reward);
            UITools.AddChild(itemicon.gameObject, m_grid.gameObject);
            itemicon.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
           
                // Only rewards with ClassId 2 are looked up as goods, so their name is tinted by
                // the goods quality color.
                if (reward.ClassId == 2)
                {
                    string color = UICommon.GetGoodsQuaColor(CysaVel.Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                    itemicon.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(reward));

                }
            
            itemicon.SetNameShow(false);
            itemicon.EnableCollider = true;
            // Each icon forwards drags both to this cell's inner scroll view and to the scroll
            // view passed in from the page, so dragging over an icon can move either list.
            itemicon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
           itemicon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;
            itemicon.SetShowGoodsTip();
        }
        m_scrollView.ResetPosition();
        m_grid.enabled = true;
        m_grid.Reposition();
    }

    public void OnClickBtn()
    {
        // While a countdown runs, another press only shows the cd message.
        if (m_retain == false)
        {
			if(type == 0)
			{
	            if (CysaVel.TeamManager.Instance.isUnionMember == true)
	            {
	                // The copy id is stored on TeamManager first, because the confirm request
	                // reads it back from there.
	                CysaVel.TeamManager.Instance.LastTeamCopyId = m_copyId;
	                CysaVel.TeamManager.Instance.SendTeamConfirm(CysaVel.TeamConfirmType.UnionCopy, CysaVel.TeamManager.Instance.LastTeamCopyId);
	                m_retain = true;
	                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "waitOk"));
	                // Passing true lets the page switch the other rows' buttons while this row
	                // counts down.
	                RefreshPage(true);
	            }
	            else
	            {
	                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notMyUnionMember"));
	            }
			}
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "cd"));
        }
    }

    public void RefreshPage(bool type)
    {
        if (m_updatePage != null)
        {
            m_updatePage(m_index, type);
        }
    }

    /// <summary>
    /// true shows the gray button and hides the normal one; false does the reverse.
    /// </summary>
    public void SetBtnType(bool isGray)
    {
        if (isGray == true)
        {
            m_btnGray.SetActive(true);
            m_btn.SetActive(false);
        }
        else
        {
            m_btnGray.SetActive(false);
            m_btn.SetActive(true);
        }
    }

}
