/*
 * Shows the summed attributes of a hero gather as rows in a grid. DoOpen reads the "gang" option
 * and Init clears the grid, then fills it from HeroGatherManager: the player's current total when
 * the option is -1, otherwise the total for that gang. Each merged attribute becomes one copy of
 * the row prefab with its name and value.
 */
using UnityEngine;
using CysaVel.UI;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class AttributeTotalView : UIPage
    {
        public UIGrid m_gird;
        public GameObject m_attributePref;

        private int m_gang;

        protected override void DoOpen()
        {
            base.DoOpen();

            string sGang = GetOptionValue("gang");
            m_gang = Convert.ToInt(sGang);

            Init();
        }

        private void Init()
        {
            UITools.CleanParentChlid(m_gird.gameObject);
            Dictionary<AttributeEnum, Attribute> attDict;
            // The value -1 selects the current player's total; any other number is cast to
            // DictGangEnum.
            if (m_gang == -1)
            {
                attDict = HeroGatherManager.Instance.GetCurPlayerHeroGatherSumAttr();
            }
            else
            {
                attDict = HeroGatherManager.Instance.GetHeroGatherSumAttr((DictGangEnum)m_gang);
            }
            // Rows are then built by index from the merged list.
            List<Attribute> attList = Attribute.MergeAttackDict(attDict);

            for (int i = 0; i < attList.Count; i++)
            {
                GameObject obj = UITools.CreatObj(m_attributePref);
                obj.SetActive(true);
                obj.GetComponent<UILabel>().text = attList[i].Text + LanguageManager.Instance.GetText_Symbol(":");
                UITools.GetChild(obj, "value").GetComponent<UILabel>().text = attList[i].ValueString;
                UITools.AddChild(obj, m_gird.gameObject);
            }
        }
    }
}
