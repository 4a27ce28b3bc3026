/*
 * Lets a player pick an hour for one of two country skills, HUANGENHAODANG or TUNLIANG, and send
 * the request. DoOpen reads the "type" option and Init loads that skill's list of hours from
 * config and fills the toggles and labels. Each toggle that turns on stores its hour in
 * m_openTime. OnClickConfirm checks the hour, the player's country title and the skill's
 * already-open flag, then calls CountryManager. OnOpenCallBack then closes UICountrySkillPage and
 * this page, and opens UICountrySkillOpenSucPage with the type and chosen hour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI
{
    public class UICountrySkillOpenPage : UIPage
    {
        public UISprite m_titleSp;
        public UILabel m_contentLb;
        public List<UIToggle> m_toggles;
        public List<UILabel> m_timeLb;
        public UILabel m_confirmLb;
        public enum UICountrySkillOpenType
        {
            HUANGENHAODANG = 0,
            TUNLIANG

        }
        /// <summary>
        /// Set on every DoOpen: "type=0" gives HUANGENHAODANG; any other number, or no "type"
        /// option, gives TUNLIANG.
        /// </summary>
        UICountrySkillOpenType m_Type;
        protected override void DoOpen()
        {
            base.DoOpen();

            if ((m_options.ContainsKey("type")))
            {
                if (int.Parse(m_options["type"]) == 0)
                {
                    m_Type = UICountrySkillOpenType.HUANGENHAODANG;
                }
                else
                {
                    m_Type = UICountrySkillOpenType.TUNLIANG;
                }
            }
            else
            {
                m_Type = UICountrySkillOpenType.TUNLIANG;
            }

            Init();
        }
        /// <summary>
        /// Hours from config for the current type, such as 20 for an "20:00" slot. The toggles and
        /// time labels index into it by position.
        /// </summary>
        int[] time = null;
        public void Init()
        {
            if (m_Type == UICountrySkillOpenType.HUANGENHAODANG)
            {
                time = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.CountryHuangEnTime);
                m_titleSp.spriteName = "guojia_img_41";
            }
            else
            {
                time = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.CountryTunliangTime);
                m_titleSp.spriteName = "guojia_img_40";
            }

            for (int i = 0; i < m_toggles.Count; i++)
            {
                // Each toggle is renamed to its index so OnToggleValueChange can parse the name
                // back into a position in time. For example, the third toggle becomes "2" and
                // selects time[2].
                m_toggles[i].name = i.ToString();
            }
            InitText();
            InitToggleIsEnable();

        }
        private void InitText()
        {

            switch (m_Type)
            {
                case UICountrySkillOpenType.HUANGENHAODANG:

                    // The "[69cd67]" … "[-]" pair is an NGUI colour tag, so only the skill's name
                    // is coloured and the rule text follows in the default colour.
                    m_contentLb.text = "[69cd67]" + LanguageManager.Instance.GetText("country", "huangEnHaoDang") + "[-]" + LanguageManager.Instance.GetText("country", "huangEnRule");
                    break;
                case UICountrySkillOpenType.TUNLIANG:
                    m_contentLb.text = "[69cd67]" + LanguageManager.Instance.GetText("country", "guanLiang") + "[-]" + LanguageManager.Instance.GetText("country", "tunLiangRule");
                    break;
                default:
                    break;
            }
            for (int i = 0; i < m_timeLb.Count; i++)
            {
                // One label per config hour: an entry of 20 shows "20:00" followed by the
                // localized "open" text. time needs at least as many entries as m_timeLb, or this
                // indexing throws.
                m_timeLb[i].text = time[i] + ":00" + LanguageManager.Instance.GetText("country", "open");
            }

            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
        }


        private void InitToggleIsEnable()
        {
        }

        /// <summary>
        /// Chosen start hour. It stays 0 until a toggle is switched on, and OnClickConfirm treats 0
        /// as "nothing chosen".
        /// </summary>
        int m_openTime;
        public void OnToggleValueChange(UIToggle to)
        {
            // Switching a toggle off does nothing here. m_openTime keeps the last hour that was
            // switched on.
            if (to.value)
            {
                int id = int.Parse(to.name);
                // A toggle whose index is beyond the config array leaves m_openTime unchanged.
                if (id < time.Length)
                {
                    m_openTime = time[id];
                }
            }

        }
        public void OnClickConfirm()
        {
            long nowTime = ServerTimerTool.ServerUtcNow;
            int h, m;
            DateTime dt = ServerTimerTool.UtcToDateTime(nowTime);
            h = dt.Hour;
            m = ServerTimerTool.UtcToDateTime(nowTime).Minute;
            if (m_openTime == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "pleaseChooseCountry"));
                return;
            }
            // Only an hour still ahead today in server time is accepted. At 14:30, hour 14 is
            // rejected and hour 20 is accepted. Minutes are not part of the check.
            if(h>=m_openTime)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "timeNotRight"));
                return;
            }
            switch (m_Type)
            {
                case UICountrySkillOpenType.HUANGENHAODANG:
                    // Only the JINWANG and QIWANG titles may request HUANGENHAODANG.
                    bool JWH = (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.JINWANG || UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.QIWANG);
                    if (!JWH)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "onlyKingCanOpenHuangEn"));
                        return;
                    }
                    else
                    {
                        if (CountryManager.Instance.CurCountryInfo.MyCountrySkill.IsOpenHuangEn)
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "todayHadOpen"));
                            return;
                        }

                        
                        // The reply is delivered to OnOpenCallBack, which needs m_openTime and
                        // m_Type to still hold the values sent here.
                        CountryManager.Instance.OpenHuangEn(m_openTime, OnOpenCallBack);
                    }
                    break;

                case UICountrySkillOpenType.TUNLIANG:

                    // Any country title other than NONE may request TUNLIANG.
                    bool a = (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.NONE);

                    if (a)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "commonCanNotOpenTunLiang"));
                        return;
                    }

                    else
                    {
                        if (CountryManager.Instance.CurCountryInfo.MyCountrySkill.IsOpenTunLiang)
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "todayHadOpen"));
                            return;
                        }

                   
                    }

                    if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle!= DictCountryTitleEnum.NONE)
                    {
                        if(!CountryManager.Instance.CurCountryInfo.MyCountrySkill.IsOpenTunLiang)
                        {
                            CountryManager.Instance.OpenTunLiang(m_openTime, OnOpenCallBack);
                        }

                    }
                    break;
                default:
                    break;
            }
        }
        public void OnOpenCallBack(int errorCode, object extraObj, object customObj)
        {
            // A nonzero errorCode is ignored, so the page stays open and the player can try again.
            if (errorCode == 0)
            {
                
                // The skill list page is closed first, if it exists, so that after this page
                // closes the player lands on the success page alone.
                UIPage page = UIPageManager.Instance.GetPage("CountryBattle/UICountrySkillPage");
                if(page!=null)
                {
                    UICountrySkillPage a = page as UICountrySkillPage;
                    a.Close();

                }
                Close();
                // Passes the enum as its number and the chosen hour, for example
                // "type=1&&beginTime=20", which the success page's DoOpen reads back.
                UIPageManager.Instance.OpenPage("CountryBattle/UICountrySkillOpenSucPage", "type=" + ((int)m_Type).ToString()+ "&&beginTime="+m_openTime.ToString(), true);
            }
        }
    }
}
