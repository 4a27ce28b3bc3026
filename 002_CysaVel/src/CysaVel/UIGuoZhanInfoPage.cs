/*
 * Status panel for the country war, and for the blood war scene that reuses it. On open it sets
 * the enter button text and rule button from the current battle type, then sends the matching
 * situation request and registers its handler as the reply callback. Each reply handler places the
 * two country images and the two flag nodes on opposite sides, shows each side's held-flag count,
 * and fills the main flag's health bar. The enter button joins or leaves a battle, again chosen by
 * battle type.
 */
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class UIGuoZhanInfoPage : UIPage
    {
        public UILabel m_labEnter;
        public GameObject m_imgQi;
        public GameObject m_imgJin;
        public UILabel m_labOtherFlag;
        public UILabel m_labMainFalg;
        public UILabel m_labBloodPorgress;
        public UIProgressBar m_bloodProgress;
        public GameObject m_nodeMainFlag;            // 己方旗帜节点
        public GameObject m_nodeOtherFlag;           // 敌方旗帜节点
        public GameObject m_guozhanRuleBtn;          // 国战帮助按钮
        protected override void DoOpen()
        {
            base.DoOpen();

            // 比较特殊。。匪巢复用后设置文本
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                m_labEnter.text = LanguageManager.Instance.GetText("countryWar", "joinWar");
            }
            else
            {
                m_labEnter.text = LanguageManager.Instance.GetText_Common("leave");
                m_guozhanRuleBtn.SetActive(false);
            }

            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle ||
                SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                CSWarSituation m_pDataSource = new CSWarSituation();
                MainSocketController.Instance.Send(OpDefine.CSWarSituation, m_pDataSource);
                // Assigning to the static s_callback replaces any earlier target, so the reply
                // goes to whichever page registered last.
                SCWarSituationHandler.s_callback = OnReceiveWarSituation;
            }
            // 血战到底
            else
            {
                CSBloodWarSituation m_pDataSource = new CSBloodWarSituation();
                MainSocketController.Instance.Send(OpDefine.CSBloodWarSituation, m_pDataSource);
                SCBloodWarSituationHandler.s_callback = OnReceiveBloodWarSituation;
            }
        }




        void OnReceiveWarSituation(object ipacket)
        {
            SCWarSituation pk = ipacket as SCWarSituation;
            // When the attacking country is 2, Qi goes on the left at -180 and Jin on the right.
            // Otherwise the two are swapped.
            if (pk.offCountry == 2)
            {
                m_imgQi.transform.localPosition = new Vector3(-180, 5, 0);
                m_imgJin.transform.localPosition = new Vector3(180, 5, 0);
            }
            else
            {
                m_imgQi.transform.localPosition = new Vector3(180, 5, 0);
                m_imgJin.transform.localPosition = new Vector3(-180, 5, 0);
            }
            // When the main flag belongs to the attacker, n is -1. The main-flag node then goes to
            // x = -182 and the other node to +182, and the main label shows the attacker's flag
            // count.
            bool self = pk.mainFlagBeLong == pk.offCountry;
            int n = self ? -1 : 1;
            m_nodeMainFlag.transform.localPosition = new Vector3(n * 182, -80, 0);
            m_nodeOtherFlag.transform.localPosition = new Vector3(-n * 182, -80, 0);
            m_labMainFalg.text = LanguageManager.Instance.GetText("countryWar", "holdFlag") + (self ? pk.offFlagNum : pk.defFlagNum);
            m_labOtherFlag.text = LanguageManager.Instance.GetText("countryWar", "holdFlag") + (self ? pk.defFlagNum : pk.offFlagNum);
            float value = pk.mainFlagCurHP / pk.mainFlagFullHP;
            m_bloodProgress.value = value;
            // Casting to int truncates the percentage, so a value of 0.736 displays as "73%".
            m_labBloodPorgress.text = ((int)(value * 100)).ToString() + "%";
        }

        /// <summary>
        /// This has the same layout logic as OnReceiveWarSituation, but it reads the blood-war
        /// situation packet.
        /// </summary>
        void OnReceiveBloodWarSituation(object ipacket)
        {
            SCBloodWarSituation pk = ipacket as SCBloodWarSituation;
            if (pk.offCountry == 2)
            {
                m_imgQi.transform.localPosition = new Vector3(-180, 5, 0);
                m_imgJin.transform.localPosition = new Vector3(180, 5, 0);
            }
            else
            {
                m_imgQi.transform.localPosition = new Vector3(180, 5, 0);
                m_imgJin.transform.localPosition = new Vector3(-180, 5, 0);
            }
            bool self = pk.mainFlagBeLong == pk.offCountry;
            int n = self ? -1 : 1;
            m_nodeMainFlag.transform.localPosition = new Vector3(n * 182, -80, 0);
            m_nodeOtherFlag.transform.localPosition = new Vector3(-n * 182, -80, 0);
            m_labMainFalg.text = LanguageManager.Instance.GetText("countryWar", "holdFlag") + (self ? pk.offFlagNum : pk.defFlagNum);
            m_labOtherFlag.text = LanguageManager.Instance.GetText("countryWar", "holdFlag") + (self ? pk.defFlagNum : pk.offFlagNum);
            float value = pk.mainFlagCurHP / pk.mainFlagFullHP;
            m_bloodProgress.value = value;
            m_labBloodPorgress.text = ((int)(value * 100)).ToString() + "%";
        }

        public void OnCloseClick()
        {
            this.Close();
        }

        public void OnEnterClick()
        {
            // These three branches match the texts set in DoOpen: MMO joins, CountryBattle leaves
            // the country war, and anything else leaves the blood war.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                SceneManager.Instance.RequestCountryBattle();
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                SceneManager.Instance.RequestLeaveCountryBttle();
            }
            else
            {
                SceneManager.Instance.RequestLeaveRexueBttle();
            }
        }

        public void OnRuleBtnClick()
        {
            // The rule box is opened with the option string "type=countryBattle".
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=countryBattle");
        }
    }
}
