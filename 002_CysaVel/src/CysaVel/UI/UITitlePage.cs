/*
 * Builds and drives the title (chenghao) screen. Init groups the received TitleInfo list by
 * titleType and clones the m_leftObj template into one left tab for each type from 0 to 3, wiring
 * each tab's callbacks back to ClickTab and ShowRight. ClickTab expands or collapses a tab.
 * ShowRight fills the right side for one title: validity time, title art, button states and
 * attribute text. The activity and wear buttons send a purpose code through
 * UITitleManager.PurposeTitle and keep it in m_purpose, so PurposeCallBack knows which state to
 * flip on success. Tabs are created in titleType order, so m_type and m_curType also serve as
 * indexes into m_objList.
 */
using UnityEngine;
using CysaVel.PB;
using System.Collections.Generic;
using System.Collections;
using System;

namespace CysaVel.UI
{

    public class UITitlePage : UIPage
    {
        public UIScrollView m_leftScroll;
        public UIGrid m_leftGrid;
        public UITable m_leftTable;
        public GameObject m_leftObj;

        public UILabel m_timeLab;
        public GameObject m_wearObj;
        public UISprite m_titlePic;
        public UISprite m_titleIcon;
        public UILabel m_titleName;
        public List<UILabel> m_titleLab;

        public GameObject m_activityObj;
        public GameObject m_labelObj;
        public UILabel m_activityLab;
        public UILabel m_wearLab;


        public UIScrollView m_rightScroll;
        public UILabel m_topText;
        public UILabel m_centerText;
        public UILabel m_btmText;

        public GameObject m_topObj;
        public GameObject m_centerObj;
        public GameObject m_btmObj;

        /// <summary>
        /// Index of the expanded left tab, or -1 after ClickTab collapses it. ShowRight also sets
        /// it to the shown title's titleType, which is the same index because tabs are built in
        /// titleType order.
        /// </summary>
        private int m_type ;

        /// <summary>
        /// titleId currently shown on the right. Init resets it to 0, and ShowRight returns early
        /// when asked for the id already stored here.
        /// </summary>
        private int m_curIndex ;

        /// <summary>
        /// titleType of the title shown on the right. Unlike m_type, it stays set when the tab is collapsed.
        /// </summary>
        private int m_curType;
        /// <summary>
        /// Activated and worn state of the shown title; ShowRight forces both to false when the
        /// title is not owned.
        /// </summary>
        private bool m_activityType;
        private bool m_wearType;

        /// <summary>
        /// True only when the shown title is owned and not past its endTime; both buttons refuse to
        /// send a request while it is false.
        /// </summary>
        private bool m_isHave;

        /// <summary>
        /// Tab objects for titleType 0 to 3, in that order, so a titleType is also an index into
        /// this list.
        /// </summary>
        private List<GameObject> m_objList = new List<GameObject>();

        /// <summary>
        /// Purpose code of the last request: 1 wear, 2 activate, 3 unwear, 4 deactivate.
        /// PurposeCallBack reads it back when the reply arrives, so it relies on no other click
        /// changing it in between.
        /// </summary>
        private int m_purpose;

        private List<PB.TitleInfo> m_newTitleInfoList = new List<PB.TitleInfo>();
        /// <summary>
        /// Titles grouped by titleType; only keys 0 to 3 end up in a tab.
        /// </summary>
        private Dictionary<int, List<PB.TitleInfo>> m_newTitleDict = new Dictionary<int, List<PB.TitleInfo>>();

        /// <summary>
        /// Hides both state markers and sets the default button and heading texts; m_titleLab must
        /// hold at least three labels.
        /// </summary>
        public void InitCommon()
        {
            m_wearObj.SetActive(false);
            m_activityObj.SetActive(false);
            m_activityLab.text = LanguageManager.Instance.GetText("chenghao", "activity");
            m_wearLab.text = LanguageManager.Instance.GetText("chenghao", "wear");
            m_titleLab[0].text = LanguageManager.Instance.GetText("chenghao", "label1");
            m_titleLab[1].text = LanguageManager.Instance.GetText("chenghao", "label2");
            m_titleLab[2].text = LanguageManager.Instance.GetText("chenghao", "getWay");

        }
        public void Init(List<PB.TitleInfo> infoList)
        {
            // Opening the page hides the title red-dot tip.
            TipRedManager.Instance.SetChengaoTipRedState(TipRedState.Hide);
            m_type = 0;
            m_curIndex = 0;
            InitCommon();

            // Destroys tabs from any earlier Init and empties the collections, so a repeated Init
            // rebuilds the tabs instead of appending to them.
            ClearList();
            m_newTitleInfoList.AddRange(infoList);            
            // Groups titles by titleType in input order; for example, titles of types 2, 0, 2 give
            // key 0 with one title and key 2 with two.
            foreach (PB.TitleInfo item in infoList)
            {
                if (!m_newTitleDict.ContainsKey(item.titleType))
                {
                    m_newTitleDict.Add(item.titleType, new List<PB.TitleInfo>());
                    m_newTitleDict[item.titleType].Add(item);
                }
                else
                {
                    m_newTitleDict[item.titleType].Add(item);
                }
            }

            List<int> keyList = new List<int>();
            foreach (var item in m_newTitleDict.Keys)
            {
                keyList.Add(item);
            }

            keyList.Sort((int a, int b) => { if (a >= b) { return 1; } else { return -1; } });

            int tabIndex = 0;
            // Always builds four tabs, one for each titleType 0 to 3. A type with no titles still
            // gets a tab, initialized with a null list, so list indexes stay aligned with types.
            // Titles of any other type get no tab.
            for (int i = 0; i < 4; i++)
            {
                GameObject obj = GameObject.Instantiate(m_leftObj) as GameObject;
                if (keyList.Contains(i))
                {
                    List<PB.TitleInfo> listTab = m_newTitleDict[i];
                    //左侧页签
                    if (obj != null)
                    {
                        // Each tab is named after its index, which equals its titleType.
                        obj.name = tabIndex.ToString();
                        obj.SetActive(true);
                        //子窗口
                        obj.GetComponent<UILeftTab>().m_openTab = new UILeftTab.OpenTab(ClickTab);
                        // Both callbacks point back to this page, so picking a title in any tab
                        // ends in ShowRight and opening a tab ends in ClickTab.
                        obj.GetComponent<UILeftTab>().m_showRight = new UILeftTab.ShowRight(ShowRight);
                        obj.GetComponent<UILeftTab>().SetParentScroll(m_leftScroll);
                        obj.GetComponent<UILeftTab>().Init(tabIndex, listTab);
                        UITools.AddChildSafe(obj.gameObject, m_leftTable.gameObject);
                        m_objList.Add(obj);
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        obj.name = tabIndex.ToString();
                        obj.SetActive(true);
                        //子窗口
                        obj.GetComponent<UILeftTab>().m_openTab = new UILeftTab.OpenTab(ClickTab);
                        obj.GetComponent<UILeftTab>().m_showRight = new UILeftTab.ShowRight(ShowRight);
                        obj.GetComponent<UILeftTab>().SetParentScroll(m_leftScroll);
                        obj.GetComponent<UILeftTab>().Init(tabIndex, null);
                        UITools.AddChildSafe(obj.gameObject, m_leftTable.gameObject);
                        m_objList.Add(obj);
                    }
                }
                tabIndex++;

            }
            StartCoroutine(DelayToReset(Time.deltaTime));
        }
        /// <summary>
        /// Waits for the current frame's deltaTime before resetting the scroll and re-laying out
        /// the table, then switches on the toggle of the first tab (titleType 0).
        /// </summary>
        private IEnumerator DelayToReset(float time)
        {
            yield return new WaitForSeconds(time);
            m_leftScroll.ResetPosition();
            m_leftTable.Reposition();
            m_leftTable.repositionNow = true;
            m_objList[0].GetComponent<UIToggle>().Set(true);
        }

        /// <summary>
        /// Clicking the tab that is already expanded collapses it: its toggle turns off, its grid
        /// hides and m_type becomes -1. Any other index hides the previously expanded grid, if
        /// there is one, and shows this one, so at most one tab grid is visible. In both cases the
        /// scroll position is reset and the table is marked for repositioning.
        /// </summary>
        public void ClickTab(int index)
        {
            if (index == m_type)
            {
                m_objList[m_type].GetComponent<UIToggle>().Set(false);
                m_objList[m_type].GetComponent<UILeftTab>().SetGridVisable(false);
                m_leftScroll.ResetPosition();
                m_leftTable.repositionNow = true;
                m_type = -1;

            }
            else 
            {
                if (m_type >= 0)
                {
                    m_objList[m_type].GetComponent<UILeftTab>().SetGridVisable(false);
                }

                m_objList[index].GetComponent<UILeftTab>().SetGridVisable(true);

                m_leftScroll.ResetPosition();
                m_leftTable.repositionNow = true;
                m_type = index;
            }

        }

        /// <summary>
        /// Called by a tab when a title is picked. isWear and isActivite are honored only when the
        /// title is owned and still in time.
        /// </summary>
        public void ShowRight(PB.TitleInfo info,bool isWear,bool isActivite)
        {
            if (m_curIndex == info.titleId)
            {
                return;
            }

            m_isHave = info.isHave;

            // m_type now follows the shown title's type, so a later ClickTab on that same tab
            // collapses it.
            m_type = info.titleType;
            m_curType = info.titleType;
            m_curIndex = info.titleId;

            // Snapshot of the shown title, stored on UITitleManager. ReceiveHttpPurpose reads it
            // to fill the title-change event after a successful wear, so that event describes
            // whichever title was last shown here.
            UITitleManager.ChengHaoData data = new UITitleManager.ChengHaoData();
            data.chengHaoId = info.titleId;
            data.chengHaoName = info.titleName;
            data.level = info.level;
            data.chengHaoPic = info.titlePic;
            data.chengHaoIcon = info.titleIcon;

            UITitleManager.Instance.ChengHaoCopyData = data;      
            //有效时间
            if (m_isHave)
            {
                // A validtime of 0 shows the allTime text whether or not the title is owned.
                if (info.validtime == 0)
                {
                    m_timeLab.text = LanguageManager.Instance.GetText("chenghao", "allTime");
                }
                else if (info.endTime > ServerTimerTool.ServerUtcNow)
                {
                    // Still in time: the server end time is converted with ServerTimerTool and
                    // formatted as year, month, day, hour, minute and second.
                    DateTime dateTime = ServerTimerTool.UtcToDateTime(info.endTime);
                    m_timeLab.text = string.Format(LanguageManager.Instance.GetText("chenghao", "timeLab"), dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                }
                else
                {
                    // Past endTime: shows the duration text and treats the title as not owned.
                    // This blocks both buttons and clears its tab markers below.
                    m_timeLab.text = string.Format(LanguageManager.Instance.GetText("chenghao", "endDay"), info.validtime);
                    m_isHave = false;
                }
            }
            else
            {
                if (info.validtime == 0)
                {
                    m_timeLab.text = LanguageManager.Instance.GetText("chenghao", "allTime");
                }
                else
                {
                    m_timeLab.text = string.Format(LanguageManager.Instance.GetText("chenghao", "endDay"), info.validtime);
                }
            }


            //穿戴类型
            if (m_isHave)
            {
                m_activityType = isActivite;
                m_wearType = isWear;


            }
            else
            {
                m_activityType = false;
                m_wearType = false;
                // For a title that is not usable, the markers for this titleId in its own type's
                // tab are reset with all-false arguments.
                if (m_objList != null && m_objList.Count > 0)
                {
                    m_objList[m_type].GetComponent<UILeftTab>().ResetSmallTabActivity(m_curIndex, false, false);
                    m_objList[m_type].GetComponent<UILeftTab>().ResetSmallTabWear(m_curIndex, false, false);
                }

            }

            //称号图片
            SetTitle(info);

            //按钮状态
            if (m_activityType)
            {
                // Each button label names the action the next click performs, so an activated
                // title offers unActivity and a worn one offers unWear.
                m_activityLab.text = LanguageManager.Instance.GetText("chenghao", "unActivity");
            }
            else
            {
                m_activityLab.text = LanguageManager.Instance.GetText("chenghao", "activity");
            }


            if (m_wearType)
            {
                m_wearLab.text = LanguageManager.Instance.GetText("chenghao", "unWear");
            }
            else
            {
                m_wearLab.text = LanguageManager.Instance.GetText("chenghao", "wear");
            }

            // The right-side wear and activity markers show only while the matching state is on.
            m_wearObj.SetActive(m_wearType);
            m_activityObj.SetActive(m_activityType);



            //显示属性
            ShowTop(info.baseProp, info.extraProp, info.getWay);
        }

        /// <summary>
        /// Fills the three right-hand text blocks and stacks them. Each attribute line ends with
        /// two newlines, and an empty list gets the nil placeholder instead. The center and bottom
        /// blocks are moved to x -21, y = 10 minus the height of the label above; for example, a
        /// top label 60 high puts the center block at y -50.
        /// </summary>
        private void ShowTop(List<TitleBaseProp> baseModel, List<TitleExtraProp> extraModel, string getWay)
        {
            m_topText.text = string.Empty;
            //称号基础属性
            int count = baseModel.Count;
            foreach (TitleBaseProp itemTop in baseModel)
            {
                string s = InitText(itemTop.attrType, itemTop.valueType, itemTop.attrValue);
                m_topText.text += s + "\n\n";

            }

            if (count == 0)
            {
                string ss = InitNull();
                m_topText.text += ss + "\n\n";
            }

            //称号额外属性
            m_centerObj.transform.localPosition = new Vector3(-21, -m_topText.height + 10, 0);

            m_centerText.text = string.Empty;
            int count1 = extraModel.Count;
            foreach (TitleExtraProp itemCenter in extraModel)
            {
                string s1 = InitText(itemCenter.attrType, itemCenter.valueType, itemCenter.attrValue);
                m_centerText.text += s1 + "\n\n";
            }

            if (count1 == 0)
            {
                string ss1 = InitNull();
                m_centerText.text += ss1 + "\n\n";
            }
            m_btmObj.transform.localPosition = new Vector3(-21, -m_centerText.height + 10, 0);

            if (getWay != null && getWay != string.Empty)
            {
                // getWay data may contain the two characters backslash and n; these are turned
                // into real line breaks.
                m_btmText.text = getWay.Replace("\\n", "\n")+"\n";
            }
            else
            {
                m_btmText.text = string.Empty;
            }

            m_rightScroll.ResetPosition();
        }

        /// <summary>
        /// If the title is not owned or has expired, pops the notGet message and sends nothing.
        /// Otherwise it toggles: an activated title sends purpose 4, any other sends 2.
        /// </summary>
        public void OnClickActivityBtn()
        {
            if (!m_isHave)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("chenghao", "notGet"));
                return;
            }

            if (m_activityType)
            {
                //已激活，需要取消
                m_purpose = 4;
                UITitleManager.Instance.PurposeTitle(m_purpose, m_curIndex, PurposeCallBack);
            }
            else
            {
                m_purpose = 2;
                UITitleManager.Instance.PurposeTitle(m_purpose, m_curIndex, PurposeCallBack);
            }

        }

        /// <summary>
        /// Same guard as the activity button; a worn title sends purpose 3 (unwear), any other
        /// sends 1 (wear).
        /// </summary>
        public void OnClickWearBtn()
        {
            if (!m_isHave)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("chenghao", "notGet"));
                return;
            }

            if (m_wearType)
            {
                //已佩戴，需要卸下          
                m_purpose = 3;
                UITitleManager.Instance.PurposeTitle(m_purpose, m_curIndex, PurposeCallBack);
            }
            else
            {
                m_purpose = 1;
                UITitleManager.Instance.PurposeTitle(m_purpose, m_curIndex, PurposeCallBack);
            }
        }

        /// <summary>
        /// Acts only on errorCode 0, flipping the right-side state that m_purpose names. Wear and
        /// activate first call every tab with true as the third argument for this titleId, then
        /// call the shown title's own tab again with false. Unwear and deactivate call only the own
        /// tab. m_curType is used rather than m_type because m_type is -1 when the tab has been
        /// collapsed.
        /// </summary>
        public void PurposeCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (m_purpose == 1)
                {
                    m_wearObj.SetActive(true);
                    m_wearLab.text = LanguageManager.Instance.GetText("chenghao", "unWear");
                    m_wearType = true;
                    foreach (GameObject item in m_objList)
                    {
                        item.GetComponent<UILeftTab>().ResetSmallTabWear(m_curIndex, true, true);
                    }
                    m_objList[m_curType].GetComponent<UILeftTab>().ResetSmallTabWear(m_curIndex, true, false);

                }

                else if (m_purpose == 2)
                {
                    m_activityObj.SetActive(true);
                    m_activityLab.text = LanguageManager.Instance.GetText("chenghao", "unActivity");
                    m_activityType = true;
                    foreach (GameObject item in m_objList)
                    {
                        item.GetComponent<UILeftTab>().ResetSmallTabActivity(m_curIndex, true, true);
                    }
                    m_objList[m_curType].GetComponent<UILeftTab>().ResetSmallTabActivity(m_curIndex, true, false);
                }
                else if (m_purpose == 3)
                {

                    m_wearObj.SetActive(false);
                    m_wearType = false;
                    m_wearLab.text = LanguageManager.Instance.GetText("chenghao", "wear");
                    m_objList[m_curType].GetComponent<UILeftTab>().ResetSmallTabWear(m_curIndex, false, false);
                }
                else if (m_purpose == 4)
                {

                    m_activityObj.SetActive(false); ;
                    m_activityType = false;
                    m_activityLab.text = LanguageManager.Instance.GetText("chenghao", "activity");
                    m_objList[m_curType].GetComponent<UILeftTab>().ResetSmallTabActivity(m_curIndex, false, false);
                }

            }
        }

        //称号图片(有icon就都要有图)
        public void SetTitle(PB.TitleInfo info,bool isWear = false)
        {
            // The picture sprite is always shown; the icon stays hidden unless an icon name is
            // given.
            m_titlePic.gameObject.SetActive(true);
            m_titleIcon.gameObject.SetActive(false);
            // A null or empty titlePic falls back to the titleBg sprite with titleName drawn as
            // text; otherwise the name label is hidden.
            if (info.titlePic != null && info.titlePic != string.Empty)
            {
                m_titlePic.spriteName = info.titlePic;
                m_titlePic.MakePixelPerfect();
                m_titleName.gameObject.SetActive(false);
            }
            else
            {
                m_titlePic.spriteName = info.titleBg;
                m_titlePic.MakePixelPerfect();
                m_titleName.text = info.titleName;
                m_titleName.gameObject.SetActive(true);
            }

            // The icon sits left of centre at x = -(name width / 2, only if the name shows) - icon
            // width / 2 - 10, with y 8. For example, a name 120 wide and an icon 40 wide give x =
            // -60 - 20 - 10 = -90; with no name shown, x = -30.
            if (info.titleIcon != null && info.titleIcon != string.Empty)
            {
                m_titleIcon.spriteName = info.titleIcon;
                m_titleIcon.MakePixelPerfect();
                int pos = 0;
                if (m_titleName.isActiveAndEnabled)
                {
                    pos = 0 - m_titleName.GetComponent<UIWidget>().width / 2;
                }

                m_titleIcon.gameObject.SetActive(true);
                //位置
                pos = pos - m_titleIcon.width / 2 - 10;
                m_titleIcon.transform.localPosition = new Vector3(pos, 8, 0);
            }

        }

        /// <summary>
        /// Builds one attribute line. attrType 0 to 19 selects an AttributeEnum, and any other
        /// value keeps the Hp default; the line starts with that attribute's Text.
        /// </summary>
        public string InitText(int attrType, string valueType, double attrValue)
        {
            string str = string.Empty;
            Attribute attri = new Attribute(AttributeEnum.Hp);
            switch (attrType)
            {
                case 0:
                    attri = new Attribute(AttributeEnum.Hp);
                    break;
                case 1:
                    attri = new Attribute(AttributeEnum.Mp);
                    break;
                case 2:
                    attri = new Attribute(AttributeEnum.Anger);
                    break;
                case 3:
                    attri = new Attribute(AttributeEnum.PhysicsAttack);
                    break;
                case 4:
                    attri = new Attribute(AttributeEnum.MagicAttack);
                    break;
                case 5:
                    attri = new Attribute(AttributeEnum.PhysicsDefence);
                    break;
                case 6:
                    attri = new Attribute(AttributeEnum.MagicDefence);
                    break;
                case 7:
                    attri = new Attribute(AttributeEnum.CriteRate);
                    break;
                case 8:
                    attri = new Attribute(AttributeEnum.AntiCriteRate);
                    break;
                case 9:
                    attri = new Attribute(AttributeEnum.CriteDamage);
                    break;
                case 10:
                    attri = new Attribute(AttributeEnum.BlockRate);
                    break;
                case 11:
                    attri = new Attribute(AttributeEnum.AntiBlockRate);
                    break;
                case 12:
                    attri = new Attribute(AttributeEnum.BlockMitigate);
                    break;
                case 13:
                    attri = new Attribute(AttributeEnum.AccuRate);
                    break;
                case 14:
                    attri = new Attribute(AttributeEnum.DodgeRate);
                    break;
                case 15:
                    attri = new Attribute(AttributeEnum.DamageRate);
                    break;
                case 16:
                    attri = new Attribute(AttributeEnum.Mitigate);
                    break;
                case 17:
                    attri = new Attribute(AttributeEnum.Speed);
                    break;
                case 18:
                    attri = new Attribute(AttributeEnum.HpRecover);
                    break;
                case 19:
                    attri = new Attribute(AttributeEnum.MpRecover);
                    break;
                default:
                    break;
            }
            str = attri.Text;

            switch (valueType)
            {
                // p treats the value as a fraction: 0.15 becomes 15 and shows as "+15%" when
                // MathsTools.IsInt reports it whole, while 0.125 shows with one decimal as
                // "+12.5%".
                case "p":   //百分比                      
                    double percentValue = (attrValue * 100);
                    if (MathsTools.IsInt(percentValue))
                    {
                        int wholePercent = (int)percentValue;
                        str = str + string.Format("  +{0}", wholePercent) + "%";
                    }
                    else
                    {
                        str = str + string.Format("  +{0:F1}", attrValue * 100) + "%";
                    }

                    break;
                case "a":  //数值
                    // a shows the value as a whole number; the int cast truncates toward zero, so
                    // 12.9 shows as +12.
                    str = str + "  +" + (int)attrValue;
                    break;
                // Any other valueType leaves only the attribute name.
                default:
                    break;
            }

            // The line is wrapped in an NGUI color tag closed by [-]; InitNull uses the same tag.
            return "[4BDD58FF]" + str + "[-]";
        }

        public string InitNull()
        {
            string str = LanguageManager.Instance.GetText("chenghao", "nil");

            return "[4BDD58FF]" + str + "[-]";
        }

        /// <summary>
        /// Destroys every tab object before clearing the lists and dictionary, so no orphaned tabs
        /// stay under m_leftTable.
        /// </summary>
        public void ClearList()
        {
            //清list
            foreach (GameObject item in m_objList)
            {
                Destroy(item.gameObject);
            }
            m_objList.Clear();
            m_newTitleInfoList.Clear();
            m_newTitleDict.Clear();
        }
    }

    /// <summary>
    /// Page that adds a playSpeed field; DoOpen only runs the base opening.
    /// </summary>
    public class UIWideScreen : UIPage
    {
        public float playSpeed = 1.0f;
        protected override void DoOpen()
        {
            base.DoOpen();
        }
    }
}
