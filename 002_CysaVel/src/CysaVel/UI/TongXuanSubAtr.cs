/*
 * Shows one TongXuan type's title and a grid with one row per entry passed to SetAttribute. Init
 * has to run first: it hides the row template, empties the tracked list, sets the title and clears
 * the grid. Each later SetAttribute call clones the template and appends a row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class TongXuanSubAtr : MonoBehaviour
    {
        public UILabel m_titleLab;

        public TongXuanAttributeLab m_tongXuanAtrLab;
        public UIGrid m_atrGrid;

        public DictTongxuanTypeEnum m_tongXuanType;

        /// <summary>
        /// Rows created since the last Init; TongXuanAtrLabList returns this same list instance.
        /// </summary>
        List<TongXuanAttributeLab> m_tongXuanAtrLabList = new List<TongXuanAttributeLab>();

        public List<TongXuanAttributeLab> TongXuanAtrLabList
        {
            get
            {
                return m_tongXuanAtrLabList;
            }
        }

        public void Init(DictTongxuanTypeEnum tongXuanType)
        {
            m_tongXuanAtrLab.gameObject.SetActive(false);
            m_tongXuanAtrLabList.Clear();
            m_tongXuanType = tongXuanType;
            // An unknown type id gives a blank title.
            DictTongxuanType.Model typeMole = DictDataManager.Instance.dictTongxuanType.GetModel((int)tongXuanType);
            if (typeMole != null)
            {
                m_titleLab.text = typeMole.name;
            }
            else
            {
                m_titleLab.text = string.Empty;
            }

            UITools.CleanParentChlid(m_atrGrid.gameObject);
        }

        /// <summary>
        /// Adds nothing for level 0 or below, or when the hero, the level info, the sub type or the
        /// attribute is missing. A row holds four parts: the sub-type name with a trailing space,
        /// the attribute text with a full-width colon, the sign plus the value, and the level text
        /// followed by the number. For example, a level 4 entry ends in "4".
        /// </summary>
        public void SetAttribute(TongXuan tongXuan)
        {
            if(tongXuan.Level <= 0)
            {
                return;
            }

            Hero hero = HeroManager.Instance.GetHero(tongXuan.HeroId);
            if(hero == null)
            {
                return;
            }
            DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo = tongXuan.TongXuanLevelUpInfoModel;
            if(tongXuanLevelUpInfo == null)
            {
                return;
            }
            DictTongxuanSubType.Model tongXuanSubType = tongXuan.TongXuanSubTypeModel;
            if(tongXuanSubType == null)
            {
                return;
            }

            Attribute att = tongXuan.GetAttribute((AttributeEnum)tongXuanLevelUpInfo.attrType);
            if (att == null)
            {
                return;
            }
            string tongXuanName = string.Empty;
            string atrName = string.Empty;
            string atrNum = string.Empty;
            string tongXuanLevel = string.Empty;
            tongXuanName = tongXuanSubType.name + " ";
            atrName = att.Text + "：";
            atrNum = att.SymbolAddOrSub + att.ValueString;
            tongXuanLevel = LanguageManager.Instance.GetText("TongXuan", "tongXuanLevel") + tongXuan.Level;
            TongXuanAttributeLab par = null;
            GameObject parObj = UITools.CreatObj(m_tongXuanAtrLab.gameObject);
            if (parObj != null)
            {
                par = parObj.GetComponent<TongXuanAttributeLab>();
                UITools.AddChild(parObj, m_atrGrid.gameObject);
            }
            if (par != null)
            {
                par.Init(tongXuanName, atrName, atrNum, tongXuanLevel);
                par.gameObject.SetActive(true);
                // A component is tracked only once, even if it is seen again.
                if(m_tongXuanAtrLabList.Contains(par) == false)
                {
                    m_tongXuanAtrLabList.Add(par);
                }
            }

            // Setting repositionNow and calling Reposition lays the grid out immediately after
            // each added row.
            m_atrGrid.repositionNow = true;
            m_atrGrid.Reposition();
        }
    }
}
