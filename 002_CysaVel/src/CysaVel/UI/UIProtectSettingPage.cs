/*
 * Edits the dragon treasure protection options and the simple model setting. Init checks one
 * toggle per option from DragonTreasureManager.ProtectTypeList. On close, the checked toggle
 * indexes are collected and sent only when the manager reports that they differ. The simple model
 * toggle is saved as 1 or 0 on each click.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
public class UIProtectSettingPage : UIPage
{
    public List<UILabel> m_optionDescList;
    public List<UIToggle> m_optionCheckList;

    public UILabel m_wordOnBtn;

    public UILabel m_simpleModelLab;
    public UIToggle m_simpleModelTog;

    protected override void DoOpen()
    {
        base.DoOpen();
        Init();
    }

    public override void DoClose()
    {
        // Indexes are toggle positions, the same numbers Init reads from ProtectTypeList.
        List<int> checkedIndexes = new List<int>();
        for (int i = 0; i < m_optionCheckList.Count; ++i)
        {
            if (m_optionCheckList[i].value)
            {
                checkedIndexes.Add(i);
            }
        }

        if (DragonTreasureManager.Instance.IsProtectTypeChanged(checkedIndexes))
        {
            DragonTreasureManager.Instance.SendDragonTreasureSetProtect(checkedIndexes);
        }
        base.DoClose();
    }

    private void Init()
    {
        m_wordOnBtn.text = LanguageManager.Instance.GetText("common","OK");
        // Keys match m_optionDescList by position; more than three labels would make str[i] throw.
        string[] str = new string[] { "PKoptionUnion", "PKoptionCountry", "PKoptionServer" };
        for (int i = 0; i < m_optionDescList.Count; ++i)
        {
            m_optionDescList[i].text = LanguageManager.Instance.GetText("dragonTreasure", str[i]);
        }
        for (int i = 0; i < m_optionCheckList.Count; ++i)
        {
            // Each toggle is named by its index and cleared before the saved options are applied.
            m_optionCheckList[i].name = i.ToString();
            m_optionCheckList[i].value = false;
        }
        // Indexes at or beyond the toggle count are ignored.
        foreach (int index in DragonTreasureManager.Instance.ProtectTypeList)
        {
            if (index < m_optionCheckList.Count)
            {
                m_optionCheckList[index].value = true;
            }
        }

        m_simpleModelTog.Set(BaseSetDataManager.Instance.IsOpenSimpleModel);
        UIEventListener.Get(m_simpleModelTog.gameObject).onClick = OnSimpleModel;
        m_simpleModelLab.text = LanguageManager.Instance.GetText("SetUp", "simpleModel");
    }

    private void OnSimpleModel(GameObject obj)
    {
        // Reads the toggle's value at click time and stores it as 1 or 0.
        if (m_simpleModelTog.value)
        {
            BaseSetDataManager.Instance.SaveBaseData("Simple_Model", 1);
        }
        else
        {
            BaseSetDataManager.Instance.SaveBaseData("Simple_Model", 0);
        }
    }

    public void OnOptionClick(GameObject obj)
    {
    }

    public void OnConfirmBtn()
    {
        // The options are sent from DoClose, not here.
        Close();
    }
}
}
