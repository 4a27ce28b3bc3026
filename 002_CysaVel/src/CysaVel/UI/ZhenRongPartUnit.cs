/*
 * Holds UI references for the equipment slots, a single equipment display, the star widget, the
 * attribute labels and the description, break and star-up labels. Init runs CreatCom before
 * RefreshData.
 */
using System.Collections.Generic;
using UnityEngine;


namespace CysaVel.UI
{
    public class ZhenRongPartUnit : MonoBehaviour
    {
        //-------control----------
        public List<UIWidget> m_Equips;
        public UIWidget m_ShowOneEquip;
        public UIWidget m_StarWg;
        public List<UILabel> m_EquipAtrs;
        public UILabel m_EquipDecs;
        public UILabel m_BreakLb;
        public UILabel m_StarUpLb;
        private StarList m_EquipStars;
        // Use this for initialization
        public void Init()
        {
            CreatCom();
            RefreshData();


        }
        private void CreatCom()
        {
        }

        private void RefreshData()
        {
        }

        public void OpenEquipBreakPage()
        { 
        }
        public void OpenEquipStarUpPage()
        {

        }

    }
}
