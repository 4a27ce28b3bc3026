/*
 * Lists the two country skills with localized titles, rules and "open" labels, and sends the
 * player on to UICountrySkillOpenPage. Each button checks the player's country title and the
 * skill's already-open flag, shows a message box and stops if a check fails, and otherwise opens
 * the picker with "type=0" for HUANGENHAODANG or "type=1" for the GuoYun entry. That page runs the
 * same checks again on confirm and closes this page when a request succeeds.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class UICountrySkillPage : UIPage
    {
        public UILabel m_titleGuoYun;
        public UILabel m_titleHuangEn;
        public UILabel m_openGuoYunLb;
        public UILabel m_OpenHuangEnLb;
        public UILabel m_GuoYunRule;
        public UILabel m_HuangEnRule;
        public UIButton m_OpenHuangEn;

        public UIButton m_OpenGuoYun;

        protected override void DoOpen()
        {
            base.DoOpen();

            Init();
        }

        public void Init()
        {
            InitText();

        }

        private void InitText()
        {
            m_titleGuoYun.text = LanguageManager.Instance.GetText("country", "guoYun");
            m_titleHuangEn.text= LanguageManager.Instance.GetText("country", "huangEnHaoDang"); 
            m_openGuoYunLb.text = LanguageManager.Instance.GetText("country", "open");
            m_OpenHuangEnLb.text = LanguageManager.Instance.GetText("country", "open");
            // The GuoYun entry shows the TUNLIANG rule texts, which matches its button opening the
            // picker as type 1.
            m_GuoYunRule.text = "[69cd67]"+LanguageManager.Instance.GetText("country", "guanLiang")+ "[-]"+ LanguageManager.Instance.GetText("country", "tunLiangRule");
            m_HuangEnRule.text = "[69cd67]"+LanguageManager.Instance.GetText("country", "huangEnHaoDang")+"[-]" + LanguageManager.Instance.GetText("country", "huangEnRule"); 
        }


        public void InitButtonEnable()
        {
        }

        public void OnClickOpenHuangEn()
        {
            // Only the JINWANG and QIWANG titles pass. Any other title gets the "only king"
            // message.
            bool JWH = (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.JINWANG ||
                   UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.QIWANG);
            if (!JWH)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "onlyKingCanOpenHuangEn"));
                return;
            }
            else
            {
                if(CountryManager.Instance.CurCountryInfo.MyCountrySkill.IsOpenHuangEn)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "todayHadOpen"));
                    return;
                }
            }

            bool a = CountryManager.Instance.CurCountryInfo.MyCountrySkill.IsOpenHuangEn ? false : JWH;
            // "type=0" makes UICountrySkillOpenPage select HUANGENHAODANG and load its hours from
            // CountryHuangEnTime.
            UIPageManager.Instance.OpenPage("CountryBattle/UICountrySkillOpenPage", "type=0",true);
        }

        public void OnClickOpenGuoYun()
        {
            // Any title except NONE may continue to the TUNLIANG picker.
            bool a = (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.NONE) 
                ;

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
                

                // "type=1" makes UICountrySkillOpenPage select TUNLIANG and load its hours from
                // CountryTunliangTime.
                UIPageManager.Instance.OpenPage("CountryBattle/UICountrySkillOpenPage", "type=1",true);

            }
        }
    }
}
