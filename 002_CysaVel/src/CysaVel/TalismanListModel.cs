/*
 * Drives one row of the treasure list. Init stores the row's data, hides the selection background
 * and shows the red background when durability is 30 or less. It also gives the icon a click
 * handler that reports this row and its data to the caller's callback.
 */
using System;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
public class TalismanListModel : MonoBehaviour
{
    public CysaVel.UI.BackpackIcon icon;
    public GameObject bgSprObj;
    public GameObject equipedFlag;
    public GameObject redBg;
    TalismanData curData;

    public void SetUnEquipFlag(bool result)
    {
        equipedFlag.SetActive(result);
    }

    public void SetClickBgActive(bool result)
    {
        bgSprObj.SetActive(result);
    }

    public void UpdataTalismanData(TalismanData data)
    {
        this.curData = data;
    }

    public void SetRedBg(bool result)
    {
        if (redBg != null)
        {
            redBg.SetActive(result);
        }
    }

    public void Init(TalismanData data,Action<TalismanListModel,TalismanData> act)
    {
        curData = data;
        bgSprObj.SetActive(false);
        if (icon==null)
        {
            return;
        }

        if (redBg != null)
        {
            redBg.SetActive(data.CurDurability <= 30);
        }
        SetClickBgActive(false);
        icon.Init(curData.goodId, false, true, delegate(int goodid, UI.BackpackIcon backpackIcon) {
            if (act != null)
            {
                // curData is read when the click happens, so a row refreshed through
                // UpdataTalismanData reports its new data.
                act(this,curData);
            }
        });
        icon.SetName(curData.name);
    }
}
}
