/*
 * Shows the remaining team-change count on a label and lets the player buy more with Ruby. Start
 * fills the label once and registers for the count-changed scene event, which refreshes it again;
 * OnDestroy removes that handler. Buying opens a two-button cost dialog, and its confirm callback
 * checks Ruby before sending the purchase request.
 */
using System;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

public class ChangeTeamCountPre : MonoBehaviour 
{
    public UILabel m_count;

	// Use this for initialization
	void Start ()
    {
        CysaVel.SceneEventManager.Register(CysaVel.SceneEvent.Type.SEvet_Kuafu_CTCountHaveChange, ChangeTeam);
        // Called with null so the label shows the current count at once instead of waiting for the
        // first event; ChangeTeam never reads its argument.
        ChangeTeam(null);
	}

    void ChangeTeam(CysaVel.SceneEvent sceneEvent)
    {
        m_count.text = string.Format(LanguageManager.Instance.GetText("arena", "leftChangeTeam"), KuaFuManager.Instance.KuafuTeam.LeftChangeTeamCount.ToString());
    }

    void OnDestroy()
    {
        // Removes the same handler registered in Start, so the manager stops calling into this
        // destroyed component.
        CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.SEvet_Kuafu_CTCountHaveChange, ChangeTeam);
    }

    public void OnClickChangeTeam()
    {
        BuyChangeTeam();
    }

    /// <summary>
    /// Static, so it can run without an instance of this component. The description ends with
    /// bought/max, e.g. 2/5 after two of five purchases. When buying is not allowed, only a message
    /// box appears.
    /// </summary>
    public static void BuyChangeTeam()
    {
        if (KuaFuManager.Instance.KuafuTeam.IsCanBuyTeamChangeCount())
        {
            string title = LanguageManager.Instance.GetText("arena", "buyteamCountTitle");
            string need = LanguageManager.Instance.GetText("arena", "buyteamCountNeedTitle");
            string price = KuaFuManager.Instance.KuafuTeam.GetChangeTeamCostRuby().ToString();
            string desc = LanguageManager.Instance.GetText("arena", "buyteamCountDecs") + KuaFuManager.Instance.KuafuTeam.BuyChangeTeamCount + "/" + KuaFuManager.Instance.KuafuTeam.MaxBuyChangeTeamCount;
            BoxManager.intance.CreatNeedEcomTwoBtnBox(need, ShowEconomyEnum.Ruby, price, desc, OnClickBuyChangeTeamCountCallBack, title);
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "nobuyChangeTeamCount"));
        }
    }

    static void OnClickBuyChangeTeamCountCallBack(bool yes)
    {
        if (yes)
        {
            // Cancelling (yes false) does nothing. The cost is read again here rather than taken
            // from the price text shown in the dialog.
            if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, KuaFuManager.Instance.KuafuTeam.GetChangeTeamCostRuby()))
            {
                KuaFuManager.Instance.KuafuTeam.ToSerBuyChangeTeamCount();
            }
        }

    }
}
