/*
 * Boss-introduction tab of the fight-power activity. It builds a default hero from id 21 and shows
 * its name sprite and the FpuActivityManager star count on the left, with its icon, level, name,
 * type, attributes and bonds on the right. Attributes start with the first four entries of a list
 * ordered by attack type. OnClickAtrDetail swaps between that short list and the full one and
 * turns the arrow sprite. RefreshAtr pairs attributes into two-column rows through the shared
 * m_OneAtr buffer, which AddAtrCell empties.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITabBossIntroduce : UIFightPowerUpTabBase
    {
        #region ATR

        public UIWidget m_HeroStars;
        public UISprite m_HeroNameSp;
        public UITable m_UITable;
        public UITable m_AtrTable;
        public UITable m_LotTable;
        public UILabel m_AtrTitle;
        public UILabel m_LotTitle;
        public UILabel m_FightPowerWord;
        public UILabel m_FightPowerValue;
        public UISprite m_DetailSp;
        public UIWidget m_HeroIcon;
        public UILabel m_HeroLv;
        public UILabel m_HeroName;
        public UISprite m_HeroType;

        public GameObject m_heroLotCellPref;

        bool IsDetail = false;

        /// <summary>
        /// Holds up to two attributes waiting to become one row. AddAtrCell reads it and then
        /// clears it, so it is empty between RefreshAtr calls.
        /// </summary>
        List<AttributeEnum> m_OneAtr = new List<AttributeEnum>();

        /// <summary>
        /// The full order is kept here for the detail view and the first four go to m_LowData. Both
        /// lists are built once in InitRight and reused on every toggle.
        /// </summary>
        List<AttributeEnum> m_AllData;
        List<AttributeEnum> m_LowData;

        Hero m_hero;

        protected override void Init()
        {
            base.Init();

            m_hero = HeroManager.Instance.GenerateDefalutHero(21);

            InitLeft();
            InitRight();
        }

        void InitLeft()
        {
            m_HeroNameSp.spriteName = UICommon.GetHeroNameSprByHeroId(m_hero.Id);
            m_HeroNameSp.MakePixelPerfect();
            UICommon.CreatStarShow(StarList.StarType.Hero, FpuActivityManager.Instance.HeroStar,
                    m_HeroStars, StarList.ShowType.VERTIACAL, 22, 1, 5);
        }

        void InitRight()
        {
            HeroIcon headIcon = IconFact.CreateHeroIcon(m_hero);
            UITools.AddChild(headIcon.gameObject, m_HeroIcon.gameObject);
            UITools.SetDepth(headIcon.gameObject, m_HeroIcon.depth);

            m_HeroLv.text = LanguageManager.Instance.GetText("common", "level")
                + "" + m_hero.Level.ToString();
            m_HeroName.text = UICommon.GetHeroNameByStarAndQua(m_hero);
            m_HeroType.spriteName = UICommon.GetHeroTypeSprite(m_hero.Model.careerId);

            m_FightPowerWord.text = LanguageManager.Instance.GetText("zhenRong", "heropowertitle");

            m_AtrTitle.text = LanguageManager.Instance.GetText("zhenRong", "attribute");
            m_LotTitle.text = LanguageManager.Instance.GetText("zhenRong", "yuanfen");

            m_FightPowerValue.text = "0";

            //设置属性内容
            IsDetail = false;
            m_AllData = UICommon.GetAtrOdrderByType(m_hero.Model.attackType);
            m_LowData = new List<AttributeEnum>();
            //前
            for (int i = 0; i < 4; i++)
            {
                AttributeEnum type = m_AllData[i];
                m_LowData.Add(type);
            }

            RefreshAtr(m_LowData);
            RefreshLog(m_LowData);
        }

        void RefreshAtr(List<AttributeEnum> data)
        {
            // Each refresh destroys the old rows and rebuilds them: a header row with aptitude and
            // star stage first, then the attribute rows.
            CleanCell(m_AtrTable);
            GameObject cell = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");
            HeroAtrCell atrCell = cell.GetComponent<HeroAtrCell>();
            UITools.AddChild(cell, m_AtrTable.gameObject);
            // Dividing by 255 turns 0–255 channel values into the 0–1 range Unity's Color uses,
            // for the header label's gradient.
            atrCell.m_ContentLb1.gradientTop = new Color(255 / 255f, 232 / 255f, 187 / 255f);
            atrCell.m_ContentLb1.gradientBottom = new Color(251 / 255f, 207 / 255f, 121 / 255f);
            string aptitudeText = LanguageManager.Instance.GetText("zhenRong", "aptitude") + "：     " + m_hero.Model.aptitude;
            string starText = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(m_hero.Star)) + "]" +
                UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(m_hero.Star))
                + "：     " + UICommon.GetHeroCurStar(m_hero.Star) + LanguageManager.Instance.GetText("zhenRong", "starOne") + "[-]";
            atrCell.Init(aptitudeText, starText);
            // The buffer is flushed at every second attribute, and a leftover single one gets its
            // own row after the loop; five attributes give rows of 2, 2 and 1.
            for (int i = 0; i < data.Count; i++)
            {
                m_OneAtr.Add(data[i]);
                if (m_OneAtr.Count == 2)
                {
                    AddAtrCell();
                }
            }
            if (m_OneAtr.Count != 0)
                AddAtrCell();

            ((Behaviour)m_AtrTable).enabled = true;
            m_AtrTable.Reposition();
            ((Behaviour)m_UITable).enabled = true;
            m_UITable.Reposition();
        }

        void AddAtrCell()
        {
            // An owned hero shows its summed attributes and an unowned one its base hero
            // attributes. Each entry is a tinted name and a white value in NGUI color markup, and
            // entries are joined by commas. The first comma then splits the text into the row's
            // two labels, so with a single buffered attribute the second label stays empty.
            GameObject cell = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");
            int count = m_OneAtr.Count;
            string totalContent = string.Empty;
            if (m_hero.IsOwn)
            {
                foreach (AttributeEnum type in m_OneAtr)
                {
                    if (m_hero.GetSumAttribute(type).ValueType == AttributeValueEnum.Absolute)
                    {
                        totalContent += "[baac83]" + m_hero.GetSumAttribute(type).Text + "：     [-][ffffff]" + m_hero.GetSumAttribute(type).ValueString + "[-]";
                    }
                    else
                    {
                        totalContent += "[baac83]" + m_hero.GetSumAttribute(type).Text + "：     [-][ffffff]" + m_hero.GetSumAttribute(type).ValueString + "[-]";
                    }
                    --count;
                    if (count > 0)
                        totalContent += ",";
                }
            }
            else
            {
                foreach (AttributeEnum type in m_OneAtr)
                {
                    if (m_hero.GetHeroAttribute(type).ValueType == AttributeValueEnum.Absolute)
                    {
                        totalContent += "[baac83]" + m_hero.GetHeroAttribute(type).Text + "：     [-][ffffff]" + m_hero.GetHeroAttribute(type).ValueString + "[-]";
                    }
                    else
                    {
                        totalContent += "[baac83]" + m_hero.GetHeroAttribute(type).Text + "：     [-][ffffff]" + m_hero.GetHeroAttribute(type).ValueString + "[-]";
                    }
                    --count;
                    if (count > 0)
                        totalContent += ",";
                }
            }
            int start = totalContent.IndexOf(",");
            string oneContent = totalContent;
            string twoContent = string.Empty;
            if (start >= 0)
            {
                oneContent = totalContent.Substring(0, start);
                twoContent = totalContent.Substring(start + 1, totalContent.Length - start - 1);
            }
            // Attribute rows turn off the effect on both labels; the header row built in
            // RefreshAtr keeps the prefab's setting.
            cell.GetComponent<HeroAtrCell>().m_ContentLb1.effectStyle = UILabel.Effect.None;
            cell.GetComponent<HeroAtrCell>().m_ContentLb2.effectStyle = UILabel.Effect.None;
            cell.GetComponent<HeroAtrCell>().Init(oneContent, twoContent);
            UITools.AddChild(cell, m_AtrTable.gameObject);
            m_OneAtr.Clear();
        }

        /// <summary>
        /// Lists every bond of the hero and marks each one Active before its cell is built, so
        /// InitForActivity receives them all as active.
        /// </summary>
        void RefreshLog(List<AttributeEnum> data)
        {
            CleanCell(m_LotTable);

            List<YuanFen> yuanfens = m_hero.GetAllYuanFens();
            foreach (YuanFen yuanfen in yuanfens)
            {
                yuanfen.Active = true;
                GameObject cell = UITools.CreatObj(m_heroLotCellPref);
                cell.SetActive(true);
                cell.GetComponent<HeroLotCell>().InitForActivity(yuanfen);
                UITools.AddChild(cell, m_LotTable.gameObject);
            }
            ((Behaviour)m_LotTable).enabled = true;
            // Both refreshes reposition their own table and then the outer m_UITable, so the outer
            // layout is redone whenever either section changes.
            m_LotTable.Reposition();

            ((Behaviour)m_UITable).enabled = true;
            m_UITable.Reposition();
        }

        /// <summary>
        /// DestroyImmediate removes the old rows at once, so the rows added right after are the
        /// table's only children when Reposition runs.
        /// </summary>
        void CleanCell(UITable parent)
        {
            foreach (Transform t in parent.GetChildList())
                Object.DestroyImmediate(t.gameObject);
        }

        /// <summary>
        /// IsDetail flips after each rebuild. The arrow sprite is turned to z 180 while the full
        /// list shows and back to 0 for the short list.
        /// </summary>
        public void OnClickAtrDetail()
        {
            if (!IsDetail)
            {
                RefreshAtr(m_AllData);
                IsDetail = !IsDetail;
                m_DetailSp.transform.localEulerAngles =
                        new Vector3(m_DetailSp.transform.localEulerAngles.x, m_DetailSp.transform.localEulerAngles.y, 180);
            }
            else
            {
                RefreshAtr(m_LowData);
                IsDetail = !IsDetail;
                m_DetailSp.transform.localEulerAngles =
                        new Vector3(m_DetailSp.transform.localEulerAngles.x, m_DetailSp.transform.localEulerAngles.y, 0);
            }
        }

        #endregion ATR

    }
}
