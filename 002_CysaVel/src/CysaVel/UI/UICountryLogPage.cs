/*
 * Lists the country history log, one record cell per entry, in list order, inside a scrolling
 * grid.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;

    public class UICountryLogPage : UIPage
    {
        public UIScrollView m_ScrollView;
        public UIGrid m_Grid;

        public void Init(List<CountryHistoryLog> logs)
        {
            // Clears earlier cells so calling Init again replaces the list.
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            for (int i = 0; i < logs.Count; i++)
            {
                GameObject cellObj = UITools.CreatObj("UI/Pages/CountryBattle/UICountryRecordCell");
                // A prefab that fails to load is skipped; a cell that has no UICountryRecordCell
                // component is still added to the grid without text.
                if (cellObj)
                {
                    UICountryRecordCell cell = cellObj.GetComponent<UICountryRecordCell>();
                    if (cell)
                    {
                        cell.Init(logs[i], this.m_ScrollView);
                    }
                    UITools.AddChild(cellObj, this.m_Grid.gameObject);
                }
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
        }
    }
}
