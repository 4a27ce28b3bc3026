/*
 * Fills the star-up panel for one entry. It shows current and next-level base attributes, a row
 * for each star level that grants an extra attribute or skill, and the items needed for the next
 * level. At max level it shows the granted skill and a max-level label instead of the button. Init
 * reads the record once into m_xinJue and every Init helper draws from that cached object, so a
 * level change needs a fresh Init, which the page gets by recreating the panel. The button only
 * forwards to the registered callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIXinJueStarUp : MonoBehaviour
    {
        public UILabel m_baseAttIncreaseLb;
        public UILabel m_extraAttIncreaseLb;
        public UILabel m_starUpNeedConLb;
        public UILabel m_starUpLb;
        public UILabel m_extraSkill;
        public UIGrid m_curStarAttGrid;
        public UIGrid m_nextStarAttGrid;
        public UIGrid m_conditionGrid;
        public UIGrid m_needGoodsGrid;
        public GameObject m_arrow;
        public UILabel m_maxLvLb;
        public UIButton m_starUpBtn;
        public GameObject m_extraSkillObj;
        public GameObject m_needGoodsObj;
        public UILabel m_skillDec;
        public UIWidget m_skillWg;
        public UIRedTip m_xinJueStarUpTip;
        public UIWidget m_maxLvEffect;
        int m_xinJueId;
        int m_xinJueHeroId;
        XinJue m_xinJue;
        /// <summary>
        /// Chain of handlers run by OnClickStarUp. AddStarUpCallBack appends to it, while the
        /// StarUpCallBack setter replaces the whole chain.
        /// </summary>
        Void_Void m_starUpCallBack;

        public Void_Void StarUpCallBack
        {
            set { m_starUpCallBack = value; }
        }

        /// <summary>
        /// The helpers run in this order over the same cached record. InitNeedGoods and
        /// ShowExtraSkill both set m_extraSkillObj and m_needGoodsObj, but under opposite level
        /// conditions, so only one of them changes the two on any call.
        /// </summary>
        public void Init(int xinJueId)
        {
            m_xinJueId = xinJueId;
            m_xinJueHeroId = XinJue.GetHeroIdByXinJueId(m_xinJueId);
            m_xinJue = XinJueManager.Instance.GetXinJue(m_xinJueId);
            InitText();
            InitCurAttGrid();
            InitNextStarAttGrid();
            InitExtraAttGrid();
            InitNeedGoods();
            ShowExtraSkill();
            SetMaxLvShow();
            InitRedTip();
        }

        void InitRedTip()
        {
            int heroId = XinJue.GetHeroIdByXinJueId(m_xinJueId);
            m_xinJueStarUpTip.InitXinJue(heroId, m_xinJueId, TipRedShowType.XinJueStarUp);
        }

        /// <summary>
        /// Static labels from LanguageManager; the button text comes from the zhenRong table's
        /// breakBtn entry.
        /// </summary>
        public void InitText()
        {
            m_baseAttIncreaseLb.text = LanguageManager.Instance.GetText("xinJue", "baseAttIncrease");
            m_extraAttIncreaseLb.text = LanguageManager.Instance.GetText("xinJue", "uniqueAttIncrease");
            m_starUpNeedConLb.text = LanguageManager.Instance.GetText("xinJue", "starUpConditioin");
            m_starUpLb.text = LanguageManager.Instance.GetText("zhenRong", "breakBtn");
        }


        /// <summary>
        /// Adds one ComAttCell per base attribute at the current StarLv. Each cell gets the same
        /// width, font size, value colour, spacing and depth 20, and the grid is laid out once all
        /// cells are added.
        /// </summary>
        void InitCurAttGrid()
        {
            XinJue xinjue = m_xinJue;
            List<Attribute> curStarAttList = xinjue.GetBaseAttributes(xinjue.StarLv);
            UITools.CleanParentChlid(m_curStarAttGrid.gameObject);
            foreach (Attribute item in curStarAttList)
            {
                GameObject attObj = UITools.CreatObj("UI/UICom/ComAttCell");
                if (attObj != null)
                {
                    ComAttCell att = attObj.GetComponent<ComAttCell>();
                    if (att != null)
                    {
                        att.Init(item.Text, item.ValueString);
                        att.SetWidth(100);
                        att.SetFontSize(22);
                        att.SetAttValueColor(new Color(100 / 255f, 225 / 255f, 129 / 255f));
                        att.SetDistance(90);
                        UITools.SetDepth(att.gameObject, 20);
                    }
                }
                UITools.AddChild(attObj, m_curStarAttGrid.gameObject);
            }
            m_curStarAttGrid.enabled = true;
            m_curStarAttGrid.Reposition();
        }

        /// <summary>
        /// While below max it shows the attributes of StarLv + 1. At max there is no next level, so
        /// it repeats the current values and recolours them with equal red, green and blue
        /// channels, a grey. Example: with MaxStarLv 5, StarLv 3 shows level 4, and StarLv 5 shows
        /// level 5 in grey.
        /// </summary>
        void InitNextStarAttGrid()
        {
            XinJue xinjue = m_xinJue;
            UITools.CleanParentChlid(m_nextStarAttGrid.gameObject);
            List<Attribute> nextStarAttList = xinjue.GetBaseAttributes(xinjue.StarLv);
            if (xinjue.StarLv < xinjue.MaxStarLv)
            {
                nextStarAttList = xinjue.GetBaseAttributes(xinjue.StarLv + 1);
            }
            foreach (Attribute item in nextStarAttList)
            {
                GameObject attObj = UITools.CreatObj("UI/UICom/ComAttCell");
                if (attObj != null)
                {
                    ComAttCell att = attObj.GetComponent<ComAttCell>();
                    if (att != null)
                    {
                        att.Init(item.Text, item.ValueString);
                        att.SetWidth(100);
                        att.SetFontSize(22);
                        att.SetAttValueColor(new Color(100 / 255f, 225 / 255f, 129 / 255f));
                        if (xinjue.StarLv == xinjue.MaxStarLv)
                        {
                            att.SetAttValueColor(new Color(152 / 255f, 152 / 255f, 152 / 255f));
                        }
                        att.SetDistance(90);
                        UITools.SetDepth(att.gameObject, 20);
                    }
                }
                UITools.AddChild(attObj, m_nextStarAttGrid.gameObject);
            }
            m_nextStarAttGrid.enabled = true;
            m_nextStarAttGrid.Reposition();
        }


        /// <summary>
        /// Walks every level from 0 to MaxStarLv inclusive. A level with an extra attribute gets an
        /// attribute row, a level without one but with a nonzero extra skill id gets a skill row,
        /// and a level with neither gets no row. A row counts as reached when StarLv &gt;= its
        /// level; for example, StarLv 2 marks levels 0 to 2 reached.
        /// </summary>
        void InitExtraAttGrid()
        {
            XinJue xinjue = m_xinJue;
            List<Attribute> extraAttList = new List<Attribute>();
            for (int i = 0; i <= xinjue.MaxStarLv; i++)
            {
                Attribute extraAtt = xinjue.GetExtraAttribute(i);
                if (extraAtt != null)
                {
                    GameObject extraObj = UITools.CreatObj("UI/Pages/XinJue/UIXinJueConOrStarDec");
                    UIXinJueConOrStarDec extraAttCell = extraObj.GetComponent<UIXinJueConOrStarDec>();
                    // xinJueStar is a format string that takes the level as {0}, and
                    // heroXinJueExtraAtt takes the attribute text and value as {0} and {1}.
                    string titleStar =string.Format(LanguageManager.Instance.GetText("xinJue", "xinJueStar"),i);
                    string extraAttDec = string.Format(LanguageManager.Instance.GetText("xinJue", "heroXinJueExtraAtt"),extraAtt.Text,extraAtt.ValueString);
                    if (extraAttCell != null)
                    {
                        extraAttCell.Init(titleStar,extraAttDec,xinjue.StarLv>=i);
                    }
                    UITools.SetDepth(extraObj, 20);
                    UITools.AddChild(extraObj, m_conditionGrid.gameObject);
                }
                else
                {
                    int extraSkillId = xinjue.GetExtraSkillId(i);
                    if (extraSkillId != 0)
                    {
                        GameObject extraObj = UITools.CreatObj("UI/Pages/XinJue/UIXinJueConOrStarDec");
                        UIXinJueConOrStarDec extraAttCell = extraObj.GetComponent<UIXinJueConOrStarDec>();
                        DictHeroSkill.Model skillModel = Skill.GetModel(extraSkillId);
                        // If the skill model is missing, the row is still added but keeps its
                        // prefab text.
                        if (skillModel != null)
                        {
                            string titleStar = LanguageManager.Instance.GetText("xinJue", "heroXinJueExtraSkillTitle");
                            string extraAttDec = skillModel.skillName;
                            extraAttCell.InitExtraSkill(titleStar, extraAttDec, xinjue.StarLv >= i);
                        }
                        UITools.SetDepth(extraObj, 20);
                        UITools.AddChild(extraObj, m_conditionGrid.gameObject);
                    }
                }
            }
            m_conditionGrid.enabled = true;
            m_conditionGrid.Reposition();
        }

    

        /// <summary>
        /// 初始化星辰石
        /// </summary>
        void InitNeedGoods()
        {
            // Runs only below max level and lists the cost of reaching StarLv + 1. At max the grid
            // is only cleared.
            UITools.CleanParentChlid(m_needGoodsGrid.gameObject);
            XinJue xinjue = m_xinJue;
            if (xinjue.StarLv < xinjue.MaxStarLv)
            {
                m_extraSkillObj.SetActive(false);
                m_needGoodsObj.SetActive(true);
                List<Item> needItem = xinjue.GetStarUpNeedItem(xinjue.StarLv + 1);
                for (int i = 0; i < needItem.Count; i++)
                {
                    // Items of class Player are never drawn, and Goods with no goods model are
                    // skipped. Other classes get a plain icon with its number shown.
                    if (needItem[i].ClassId != (int)DictClassEnum.Player)
                    {
                        if (needItem[i].ClassId == (int)DictClassEnum.Goods && Goods.GetGoodsModel((needItem[i].ObjId)) == null)
                        {
                            continue;
                        }
                        ItemIcon icon = IconFact.CreateItemIcon(needItem[i], false);
                        if (icon != null)
                        {
                            UITools.AddChild(icon.gameObject, m_needGoodsGrid.gameObject);
                            icon.SetNumShow(true);
                            icon.SetSize(70, 70);
                            // Goods icons also get a quality-coloured name, the required count, no
                            // add icon, and the goods tip enabled.
                            if (needItem[i].ClassId == (int)DictClassEnum.Goods)
                            {
                                string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel((needItem[i].ObjId)).goodsQualityId);
                                icon.SetRewardItemNameColorWithQuality(color, Goods.GetGoodsModel((needItem[i].ObjId)).goodsName);
                                icon.SetCostNum(needItem[i].Num);
                                icon.SetAddIcon(false);
                                icon.SetShowGoodsTip();
                            }
                        }
                    }
                }
                m_needGoodsGrid.enabled = true;
                m_needGoodsGrid.Reposition();
            }
            
        }

        /// <summary>
        ///满级后显示技能
        /// </summary>
        void ShowExtraSkill()
        {
            // At max level the cost area is swapped for the skill area, which shows the skill
            // granted at MaxStarLv when its id is nonzero.
            if (m_xinJue.StarLv == m_xinJue.MaxStarLv)
            {
                m_extraSkillObj.SetActive(true);
                m_needGoodsObj.SetActive(false);
                m_extraSkill.text = LanguageManager.Instance.GetText("xinJue","getSkill");
                int extraSkillId = m_xinJue.GetExtraSkillId(m_xinJue.StarLv);
                if (extraSkillId != 0)
                {
                    SkillIcon skillIcon = IconFact.CreateSkillIcon(extraSkillId, null, true, false);
                    UITools.CleanParentChlid(m_skillWg.gameObject);
                    UITools.AddChildAutoDepth(skillIcon.gameObject, m_skillWg);
                    m_skillDec.text = Skill.GetSkillDesc(extraSkillId, 1);
                }
            }

        }

        /// <summary>
        /// At max the condition label hides, the max-level and skill labels show, the arrow is
        /// greyed and the button hides. Below max each of these is set back except the button,
        /// which is left as it is.
        /// </summary>
        void SetMaxLvShow()
        {
            if (m_xinJue.StarLv == m_xinJue.MaxStarLv)
            {
                m_starUpBtn.gameObject.SetActive(false);
                m_maxLvLb.gameObject.SetActive(true);
                m_maxLvLb.text = LanguageManager.Instance.GetText("xinJue", "isMaxStarLv");
                UITools.GrayObj(m_arrow, true);
                m_starUpNeedConLb.gameObject.SetActive(false);
                m_extraSkill.gameObject.SetActive(true);
            }
            else
            {
                UITools.GrayObj(m_arrow, false);
                m_maxLvLb.gameObject.SetActive(false);
                m_starUpNeedConLb.gameObject.SetActive(true);
                m_extraSkill.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Called by the page after a star-up. It plays only when the cached record is at max, and
        /// it clears any earlier effect so that repeated calls do not stack.
        /// </summary>
        public void MaxLvEffect()
        {
            if (m_xinJue.StarLv == m_xinJue.MaxStarLv)
            {
                UITools.CleanParentChlid(m_maxLvEffect.gameObject);
                GameObject effect = UITools.CreatEffect("ui_manjidacheng", 0);
                if (effect == null)
                {
                    return;
                }
                effect.transform.localPosition = Vector3.zero;
                UITools.AddChildSafeAutoDepth(effect, m_maxLvEffect);
            }
        }

        public void AddStarUpCallBack(Void_Void starUpCallBack)
        {
            m_starUpCallBack += starUpCallBack;
        }

        /// <summary>
        /// At max it shows a message and stops, so no callback runs. Otherwise every handler in the
        /// chain runs; on the page, that handler opens the star-up box.
        /// </summary>
        public void OnClickStarUp()
        {
            if (m_xinJue.StarLv == m_xinJue.MaxStarLv)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("xinJue", "isMaxStarLv"));
                return;
            }
            //弹框确定喜爱
            if (m_starUpCallBack != null)
            {
                m_starUpCallBack();
            }
        }
    }
}
