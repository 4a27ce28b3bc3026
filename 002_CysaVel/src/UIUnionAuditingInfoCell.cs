/*
 * Shows one pending application to join the union: the applicant's name, VIP and level, the
 * captain hero icon, and how long ago they applied. The agree and refuse buttons send the
 * applicant's uid through AgreeApplyOption with 0 or 1. On success, the row destroys itself and
 * fires the callback that was given to InitData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

public class UIUnionAuditingInfoCell:MonoBehaviour
{
	public UILabel m_PlayerNameLab;
	public UILabel m_VipLab;
	public UILabel m_LevelLab;
	public UILabel m_LevelNumLab;
	public UILabel m_NearTiemLab;
    public UILabel m_agreebtnLab;
    public UILabel m_refusebtnLab;
	public UIButton m_AgreeBtn;
	public UIButton m_RefuseBtn;
	public GameObject m_playerIcon;
    public UIWidget m_heroIcon;
    /// <summary>
    /// Invoked at most once, after a successful agree or refuse, and then cleared.
    /// </summary>
    private CysaVel.Void_Void m_CallBack;
    private CysaVel.ApplyPlayersData m_applyInfo = new CysaVel.ApplyPlayersData();

	private void InitHeroIcon(CysaVel.Hero hero)
	{
		 CysaVel.UI.HeroIcon hi = CysaVel.UI.IconFact.CreateHeroIcon(hero,null);
         // Any previous icon under the holder is removed first, so repeated calls leave a single
         // icon.
         UITools.CleanParentChlid(this.m_heroIcon.gameObject);
		 UITools.AddChildAutoDepth(hi.gameObject,this.m_heroIcon);
         hi.SetSize(70f, 70f);
         hi.ShowInnerStar = true;
         hi.ShowLevel = true;
	}
	/// <summary>
	/// Inits the data.
	/// </summary>
	/// <param name="Info">Info.</param>
	public void InitData(CysaVel.ApplyPlayersData Info,CysaVel.Void_Void callback)
    {
        m_CallBack = callback;
        m_applyInfo = Info;
        m_LevelLab.text = LanguageManager.Instance.GetText("union","Level");
        m_agreebtnLab.text = LanguageManager.Instance.GetText("Friends","agree");
        m_refusebtnLab.text = LanguageManager.Instance.GetText("Friends","refuse");
        m_PlayerNameLab.text = Info.player.Name;
        m_VipLab.text = "V" + Info.player.VipLevel.ToString();
        m_LevelNumLab.text = Info.player.Level.ToString();
	    // TimeToStr treats this difference as milliseconds.
	    long timeSpan = ServerTimerTool.ServerUtcNow - Info.ApplyTime;
	    int[] times = TimeToStr(timeSpan);

        // Only the largest nonzero unit is shown. For example, 3725000 ms gives hour 1, minute 2
        // and second 5, so the label reads 1 followed by the hour text. Under one second, none of
        // the branches run and the label keeps its previous text.
        if (times[0] > 0)
        {
			m_NearTiemLab.text = times[0] + LanguageManager.Instance.GetText("union", "hour");
        }
        else if (times[1] > 0)
        {
			m_NearTiemLab.text = times[1] + LanguageManager.Instance.GetText("union", "minute");
        }

        else if (times[2] > 0)
        {
			m_NearTiemLab.text = times[2] + LanguageManager.Instance.GetText("union", "second");
        }

        CysaVel.Hero hero = Info.player.Heros[Info.player.CaptainHeroId];
        InitHeroIcon(hero);
    }

    /// <summary>
    /// Splits a millisecond span into whole hours, minutes and seconds by integer division, and
    /// hours are not capped at 24. The returned array holds hour, minute and second in that order.
    /// </summary>
    public int[] TimeToStr(long msec)
    {
        string strTmp = String.Empty;
        int SECOND = (int)(msec / 1000);
        int hour = SECOND / 3600;
        int count = SECOND % 3600;
        int minute = count / 60;
        int second = count % 60;

        strTmp += (hour >= 10 ? hour.ToString() : "0" + hour.ToString());
        strTmp += ":";
        strTmp += (minute >= 10 ? minute.ToString() : "0" + minute.ToString());
        strTmp += ":";
        strTmp += (second >= 10 ? second.ToString() : "0" + second.ToString());
        return new int[] { hour, minute, second };
    }

       
	/// <summary>
	/// Agrees the button click.
	/// </summary>
	public void AgreeBtnClick()
	{  
        // The option call takes a list of uids; this row sends a one-entry list holding only its
        // applicant.
        List<Int64> list = new List<Int64>();
        list.Add(m_applyInfo.player.Uid);
        CysaVel.UnionManager.Instance.AgreeApplyOption(list, 0, new CysaVel.LogicDelegate(AgreeCallBack), null);
	}

	private void AgreeCallBack(int errorCode, object extraObj, object customObj)
	{
		if(errorCode == 0)
        {
            CheckOptionCallBack();
		
		}
	}

    public void RefuseBtnClick()
    {
        List<Int64> list = new List<Int64>();
        list.Add(m_applyInfo.player.Uid);
        CysaVel.UnionManager.Instance.AgreeApplyOption(list, 1, new CysaVel.LogicDelegate(RefuseCallBack), null);
    }

    private void RefuseCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
			CheckOptionCallBack();
           
        }
    }
    /// <summary>
    /// 审批回调
    /// </summary>
    private void CheckOptionCallBack()
	{
		// Unity's Destroy takes effect at the end of the frame, so the callback below still runs.
		Destroy(this.gameObject);
        if (m_CallBack != null)
        {
            m_CallBack();
            
        }
        m_CallBack = null;
	}
}
