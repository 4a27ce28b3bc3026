/*
 * Calls Release on PlayMethodManager and MMOTeamDieManager, releases inactive UIDrawCall objects,
 * then stops everything in BattleUIMgr.
 */
using UnityEngine;
using CysaVel.UI;

public class StaticFunctionTools
{
    public static void ChangeStageCallBack()
    {
        CysaVel.PlayMethodManager.Release();
        CysaVel.MMOTeamDieManager.Release();
        UIDrawCall.ReleaseInactive();
        CysaVel.BattleUIMgr.Instance.StopAll();
    }
}
