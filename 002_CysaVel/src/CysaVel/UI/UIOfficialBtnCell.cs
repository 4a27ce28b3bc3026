/*
 * Lays out one office seat on the country screen and lets the viewer open the appointment page for
 * that seat. Init stores the seat's title and the current country info, then InitButton,
 * InitKingTitle and RefreshCountryStage read them in that order. The two king titles get one
 * background and layout, and the four other offices share another. In the governed state a seat
 * shows either its holder, with level, power and captain hero model, or a vacancy background. In
 * the participating state each seat shows a placeholder. Clicking a non-king seat in the governed
 * state either fetches the players who can be appointed and opens UICountryAppointPage, or shows a
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIOfficialBtnCell : MonoBehaviour
    {
        public UILabel m_levelLb;
        public UILabel m_playerName;
        public UILabel m_powerTitleLb;
        public UILabel m_powerLb;

        public UISprite m_officeTitleName;
        public UITextureWrap m_officeBg;
        public UITextureWrap m_stateBg;
        public GameObject m_topInfo;
        public GameObject m_powerInfo;

        public GameObject m_HeroModel;
        public GameObject m_modelParent;

        /// <summary>
        /// The seat this cell represents. Init sets it, and every layout and click method reads it.
        /// </summary>
        public DictCountryTitleEnum OfficialTitle;
        public UIButton m_appoint;
        public GameObject m_ClickObj;
        public UISprite m_buttonTxt;
        /// <summary>
        /// Country info cached by Init. The other methods dereference it, so Init has to run first.
        /// </summary>
        private CountryInfo m_CountryInfo;
        /// <summary>
        /// Set only by ShowGovernedCell, to whether the viewing player holds either king title; it
        /// stays false in every other state.
        /// </summary>
        bool isCanAppoint = false;

        public void Init(DictCountryTitleEnum officialTitle)
        {
            OfficialTitle = officialTitle;
            m_CountryInfo = CountryManager.Instance.CurCountryInfo;
            // The order matters for the click object. InitButton shows it for vacant offices, and
            // RefreshCountryStage can then set it again to whether the viewer is a king.
            InitButton();
            InitKingTitle();
            RefreshCountryStage();
        }

        void InitKingTitle()
        {
            // JINWANG and QIWANG share the king layout. TAIBAO, TAIFU, TAISHI and TAIWEI share
            // background and positions and differ only in their title sprite. Any other title
            // keeps whatever the prefab already had.
            switch (OfficialTitle)
            {
                case DictCountryTitleEnum.JINWANG:
                case DictCountryTitleEnum.QIWANG:
                    m_officeBg.ResourcePath = "GuoJia/guojia_img_07";
                    m_officeTitleName.spriteName = "guojia_img_05";
                    m_topInfo.transform.localPosition = Vector3.zero;
                    m_powerInfo.transform.localPosition = new Vector3(-9f, -145f, 0f);
                    m_officeTitleName.transform.localPosition = new Vector3(-75f, 78f, 0f);
                    m_modelParent.transform.localPosition = new Vector3(0f, -153f, 132f);
                    break;
                case DictCountryTitleEnum.TAIBAO:
                    m_officeBg.ResourcePath = "GuoJia/guojia_img_16";
                    m_officeTitleName.spriteName = "guojia_img_15";
                    m_modelParent.transform.localPosition = new Vector3(0f, -121f, 0f);
                    SetNotKingPos();
                    break;
                case DictCountryTitleEnum.TAIFU:
                    m_officeBg.ResourcePath = "GuoJia/guojia_img_16";
                    m_officeTitleName.spriteName = "guojia_img_14";
                    m_modelParent.transform.localPosition = new Vector3(0f, -121f, 0f);
                    SetNotKingPos();
                    break;
                case DictCountryTitleEnum.TAISHI:
                    m_officeBg.ResourcePath = "GuoJia/guojia_img_16";
                    m_officeTitleName.spriteName = "guojia_img_13";
                    m_modelParent.transform.localPosition = new Vector3(0f, -121f, 0f);
                    SetNotKingPos();
                    break;
                case DictCountryTitleEnum.TAIWEI:
                    m_officeBg.ResourcePath = "GuoJia/guojia_img_16";
                    m_officeTitleName.spriteName = "guojia_img_42";
                    m_modelParent.transform.localPosition = new Vector3(0f, -121f, 0f);
                    SetNotKingPos();
                    break;

            }
            // Resizes the title sprite to the sprite name set above.
            m_officeTitleName.MakePixelPerfect();
        }

        /// <summary>
        /// Positions shared by the four non-king offices.
        /// </summary>
        void SetNotKingPos()
        {
            m_topInfo.transform.localPosition = new Vector3(0f, -10f, 0f);
            m_officeTitleName.transform.localPosition = new Vector3(-75f, 93f, 0f);
            m_powerInfo.transform.localPosition = new Vector3(-9f, -138f, 0f);
        }

        void InitButton()
        {
            // Hidden first, so None and every state not handled below leave it hidden.
            m_ClickObj.SetActive(false);
            switch (m_CountryInfo.CurCountryState.StateType)
            {
                case CountryStateType.None:
                    m_ClickObj.SetActive(false);
                    break;
                case CountryStateType.Governed:
                    // In the governed state, the button appears only on a non-king office that has
                    // no holder.
                    if (OfficialTitle != DictCountryTitleEnum.JINWANG && OfficialTitle != DictCountryTitleEnum.QIWANG)
                    {
                        CountryState_Governed state = m_CountryInfo.CurCountryState as CountryState_Governed;
                        PreviewPlayerSimple player = state.GetOfficial(OfficialTitle);
                        if (player == null)
                        {
                            m_buttonTxt.spriteName = "guojia_img_45";
                            m_ClickObj.SetActive(true);
                        }
                    }
                    break;
                case CountryStateType.Participanting:
                    // King seats in the participating state get another button sprite but stay
                    // hidden.
                    if (OfficialTitle == DictCountryTitleEnum.JINWANG || OfficialTitle == DictCountryTitleEnum.QIWANG)
                    {
                        m_buttonTxt.spriteName = "guojia_img_47";
                        m_ClickObj.SetActive(false);
                    }
                    break;
            }
        }

        public void RefreshCountryStage()
        {
            // None and any state other than Governed or Participanting leave the cell as
            // InitKingTitle set it.
            switch (m_CountryInfo.CurCountryState.StateType)
            {
                case CountryStateType.None:
                    break;
                case CountryStateType.Governed:
                    ShowGovernedCell();
                    break;
                case CountryStateType.Participanting:
                    ShowSigningCell();
                    break;
            }

        }

        void ShowGovernedCell()
        {
            CountryState_Governed CountryState = m_CountryInfo.CurCountryState as CountryState_Governed;
            // isKing is about the viewing player, not about this seat.
            bool isKing = UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.QIWANG || UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.JINWANG;
            isCanAppoint = isKing;
            PreviewPlayerSimple player = CountryState.GetOfficial(OfficialTitle);

            // With no holder, the level, name and power are hidden, and the state background shows
            // a vacancy image chosen by the kind of seat.
            if (player == null)
            {
                m_levelLb.gameObject.SetActive(false);
                m_playerName.gameObject.SetActive(false);
                m_powerInfo.SetActive(false);

                if (OfficialTitle == DictCountryTitleEnum.QIWANG || OfficialTitle == DictCountryTitleEnum.JINWANG)
                {
                  m_stateBg.ResourcePath = "GuoJia/guojia_img_49";
                }
                else
                {
                    m_stateBg.ResourcePath = "GuoJia/guojia_img_48";
                }

                // Overrides the visibility InitButton set. Vacant seats, the king seats included,
                // show the click object only to a viewer who holds a king title.
                m_ClickObj.SetActive(isKing);

            }
            else
            {
                m_powerTitleLb.text = LanguageManager.Instance.GetText("rank","fightPower");
                m_powerLb.text = player.FightPower.ToString();

                m_levelLb.text = LanguageManager.Instance.GetText("common", "level") + player.Level;
                m_playerName.text = player.Name;

                m_stateBg.gameObject.SetActive(false);
                m_topInfo.gameObject.SetActive(true);
                m_powerInfo.gameObject.SetActive(true);

                // Only the captain hero is shown. If GetHero returns null, InitHeroModel returns
                // at once and leaves the previous model in place.
                InitHeroModel(player.GetHero(player.CaptainHeroId));

            }
        }
        void InitHeroModel(Hero hero)
        {
            if (hero == null)
            {
                return;
            }

            // The parent is cleared and kept inactive while the new model is created and adjusted.
            // It is activated only after the model's particle systems are turned off.
            UITools.CleanParentChlid(m_HeroModel);
            m_HeroModel.SetActive(false);
            GameObject HeroModelObj = UITools.CreatHeroModelByHero(hero, m_HeroModel,null,false,false, Hero.HeroModelUseType.Country);
            // King models are moved to z 100 and keep their x and y. Other seats instead put the
            // model on the UIScrollModel layer and its particles on UIEffect.
            if (OfficialTitle == DictCountryTitleEnum.JINWANG || OfficialTitle == DictCountryTitleEnum.QIWANG)
            {
                Vector3 pos = m_HeroModel.transform.localPosition;
                m_HeroModel.transform.localPosition = new Vector3(pos.x, pos.y, 100f);
            }
            else
            {
                UITools.SetLayer(m_HeroModel, "UIScrollModel", true);
                UITools.SetParticleLayer(m_HeroModel, "UIEffect", true);
            }
            if (HeroModelObj != null)
            {
                ParticleSystem[] effects = HeroModelObj.GetComponentsInChildren<ParticleSystem>();
                // Every particle system under the created model is switched off, so the model
                // appears without effects.
                foreach (ParticleSystem effect in effects)
                {
                    effect.gameObject.SetActive(false);
                }
            }
            m_HeroModel.SetActive(true);
            if (HeroModelObj != null)
            {
                // Plays the idle clip on a loop, looked up by the hero model's resource name.
                UITools.PlayModelAni(hero.Model.resoureName, HeroModelObj, WrapMode.Loop, "idle");
            }
        }

        void ShowVotingCell()
        {

        }

        void ShowSigningCell()
        {
            // Both king titles use one placeholder image, and every other title uses the second
            // one.
            switch (OfficialTitle)
            {
                case DictCountryTitleEnum.JINWANG:
                    m_stateBg.ResourcePath = "GuoJia/guojia_img_49";
                    break;
                case DictCountryTitleEnum.QIWANG:
                    m_stateBg.ResourcePath = "GuoJia/guojia_img_49";
                    break;
                default:
                    m_stateBg.ResourcePath = "GuoJia/guojia_img_48";
                    break;
            }
            
            m_topInfo.SetActive(false);
            m_powerInfo.SetActive(false);
        }

        public void OnClickOffcicalCell()
        {

            // Only the governed state reacts; clicks in any other state do nothing.
            switch (m_CountryInfo.CurCountryState.StateType)
            {
                case CountryStateType.Governed:
                    {
                        if (OfficialTitle != DictCountryTitleEnum.JINWANG && OfficialTitle != DictCountryTitleEnum.QIWANG)
                        {
                            // isCanAppoint comes from the last ShowGovernedCell. A king viewer
                            // fetches the players who can be appointed to this office.
                            if (isCanAppoint == true)
                            {
                                CountryManager.Instance.GetCanAppointOfficials(OnGetOffcialInfoBack);
                            }
                            else
                            {
                                string strOk = LanguageManager.Instance.GetText("common", "OKSpace");
                                string contanl2 = LanguageManager.Instance.GetText("common", "notice");

                                string contanl;
                                // The offices that reach this point take the default branch, which
                                // shows the onlyKingCanAppoint text as a pop message.
                                switch (OfficialTitle)
                                {
                                    case DictCountryTitleEnum.JINWANG:
                                    case DictCountryTitleEnum.QIWANG:
                                        contanl = LanguageManager.Instance.GetText("country", "electoralSystemRule");
                                        BoxManager.intance.CreateOneBtnTipBox(strOk, contanl2, contanl, NGUIText.Alignment.Left);
                                        break;
                                    default:
                                        contanl = LanguageManager.Instance.GetText("country", "onlyKingCanAppoint");
                                        BoxManager.intance.CreatPopMsgBox(contanl);
                                        break;
                                }
                            }

                        }
                    }
                    break;

            }
          }

        public void OnGetOffcialInfoBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The player list and this seat's title go to UICountryAppointPage.Init. A
                // non-zero error code opens nothing.
                List<PreviewPlayerSimple> playerlist = extraObj as List<PreviewPlayerSimple>;
                UIPage uiPage = UIPageManager.Instance.OpenPage("CountryBattle/UICountryAppointPage", string.Empty, true);
                if (uiPage)
                {
                    UICountryAppointPage m_UICountryAppointPage = uiPage as UICountryAppointPage;
                    if (m_UICountryAppointPage)
                    {
                        m_UICountryAppointPage.Init(playerlist, OfficialTitle);
                    }
                }
            }
        }
    }
}
