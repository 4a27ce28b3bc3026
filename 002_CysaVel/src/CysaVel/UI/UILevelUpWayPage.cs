/*
 * A page that, on each open, rebuilds its grid with one level-up-way cell per module from
 * ModuleManager's experience module list.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UILevelUpWayPage : UIPage
    {
        public UIGrid m_grid;
        public UIScrollView m_scrollView;

        public GameObject m_levelupWayCellPref;


        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        void Init()
        {
            // Clears old cells, so reopening the page does not duplicate rows.
            UITools.CleanParentChlid(m_grid.gameObject);
            var list = ModuleManager.Instance.GetExpModuleList();
            foreach (var module in list)
            {
                var cellObj = UITools.CreatObj(m_levelupWayCellPref);
                // Each clone is activated, so a template kept inactive in the scene still produces
                // visible cells.
                cellObj.SetActive(true);
                cellObj.GetComponent<UILevelUpWayCell>().Init(module);
                m_grid.AddChild(cellObj.transform);
                // Scale is reset after the cell joins the grid.
                cellObj.transform.localScale = Vector3.one;
            }
        }


    }
}
