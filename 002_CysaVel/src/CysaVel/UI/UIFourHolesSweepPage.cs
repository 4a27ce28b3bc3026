/*
 * Shows the sweep outcome one step at a time in a single panel under m_Screen: sweep rewards, then
 * bought buffs, then random reward boxes. DoOpen must run before Init, since it reads the step
 * from the page's "type" option. OnClickNext advances the step. Server callbacks move m_Type to
 * the next step, and the buff step pages through every buff level on the client before asking the
 * server. The last step enters the next level, closes this page and reopens the main page.
 */
using Battle;
using System;
using System.Linq;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFourHolesSweepPage : UIPage
    {
        /// <summary>
        /// The numeric values matter: OnClickNextSweepCallback advances by adding 1, giving
        /// SweepReward → BuffAdd → HideBox.
        /// </summary>
        public enum ShowType
        {
            UnKnown = -1,
            SweepReward = 0,
            BuffAdd = 1,
            HideBox = 2,
        }

        public GameObject m_Screen;
        public UILabel m_BtnTxt;

        private BreakThroughSweepInfo m_SweepInfo;
        private ShowType m_Type;
        /// <summary>
        /// Mutable index into SweepInfo.BuffLevels for the buff being shown. It starts at 0, only
        /// increases, and is not reset by Init.
        /// </summary>
        private int SWEEP_INFO_BUFF_LEVEL_INDEX = 0;
        /// <summary>
        /// With no options, m_Type keeps its default of 0, which is SweepReward. Otherwise "type"
        /// must be present and parse as an integer.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.Count > 0)
            {
                m_Type = (ShowType)int.Parse(m_options["type"]);
            }
        }

        /// <summary>
        /// Clears the previous step's panel before building the one for m_Type, so m_Screen holds
        /// at most one panel per Init.
        /// </summary>
        public void Init(BreakThroughSweepInfo sweepInfo)
        {
            m_SweepInfo = sweepInfo;
            UITools.CleanParentChlid(m_Screen);
            InitBtnText();
            InitBottomTxt();
            switch (m_Type)
            {
                case ShowType.SweepReward:
                    InitSweepRewardInfo();
                    break;
                case ShowType.BuffAdd:
                    InitBuffAddInfo();
                    break;
                case ShowType.HideBox:
                    InitHideBoxInfo();
                    break;
                default:
                    break;
            }
        }

        private void InitBtnText()
        {
            switch (m_Type)
            {
                case ShowType.SweepReward:
                    m_BtnTxt.text = LanguageManager.Instance.GetText("breakThrough", "nextStep");
                    break;
                case ShowType.HideBox:
                    m_BtnTxt.text = LanguageManager.Instance.GetText("breakThrough", "nextLayer");
                    break;
                case ShowType.BuffAdd:
                    {
                        if (m_SweepInfo.BuffLevels.Count <= SWEEP_INFO_BUFF_LEVEL_INDEX)
                        {
                            m_BtnTxt.text = LanguageManager.Instance.GetText("breakThrough", "nextStep");
                        }
                        m_BtnTxt.text = LanguageManager.Instance.GetText("breakThrough", "nextLayer");
                    }
                    break;
                default:
                    break;
            }
        }

        private void InitBottomTxt()
        {
        }

        private void InitSweepRewardInfo()
        {
            GameObject script = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesSweepRewardInfo");
            UIFourHolesSweepRewardInfo rewardScript = script.GetComponent<UIFourHolesSweepRewardInfo>();
            rewardScript.Init(m_SweepInfo.ShowRewards);
            UITools.AddChildSafe(script, m_Screen);
        }

        /// <summary>
        /// The panel is attached and initialised only when the index points at an existing buff
        /// level, so an empty BuffLevels leaves m_Screen empty.
        /// </summary>
        private void InitBuffAddInfo()
        {
            GameObject script = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesBuffAddInfo");
            UIFourHolesBuffAddInfo buffScript = script.GetComponent<UIFourHolesBuffAddInfo>();
            if (SWEEP_INFO_BUFF_LEVEL_INDEX >= 0 && SWEEP_INFO_BUFF_LEVEL_INDEX < m_SweepInfo.BuffLevels.Count)
            {
                BreakThroughLevel_BuyBuff buffInfo = m_SweepInfo.BuffLevels[SWEEP_INFO_BUFF_LEVEL_INDEX];
                buffScript.Init(buffInfo, m_SweepInfo.BuffLevels[SWEEP_INFO_BUFF_LEVEL_INDEX].Level);
                UITools.AddChildSafe(script, m_Screen);
            }
        }

        public void InitHideBoxInfo()
        {
            GameObject script = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesHideBoxInfo");
            UIFourHolesHideBoxInfo hideBoxScript = script.GetComponent<UIFourHolesHideBoxInfo>();
            hideBoxScript.Init(m_SweepInfo.RandRewardLevels);
            UITools.AddChildSafe(script, m_Screen);
        }

        public void OnClickNext()
        {
            switch (m_Type)
            {
                case ShowType.SweepReward:
                    BreakThroughManager.Instance.NextSweepStep(OnClickNextSweepCallback);
                    break;
                case ShowType.BuffAdd:
                    BuffAddOnClickNext();
                    break;
                case ShowType.HideBox:
                    BreakThroughManager.Instance.EnterNextLevel(OnClickHideBoxNextLevel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the next buff level in the existing panel until the last one, then asks the server
        /// for the next step. For example, with 3 levels, clicks move the index 0→1, then 1→2 and
        /// switch the button to "next step". The third click, with index 2, calls NextSweepStep.
        /// </summary>
        private void BuffAddOnClickNext() 
        {
            if (SWEEP_INFO_BUFF_LEVEL_INDEX < m_SweepInfo.BuffLevels.Count - 1)
            {
                SWEEP_INFO_BUFF_LEVEL_INDEX++;
                UIFourHolesBuffAddInfo info = m_Screen.GetComponentInChildren<UIFourHolesBuffAddInfo>();
                info.Init(m_SweepInfo.BuffLevels[SWEEP_INFO_BUFF_LEVEL_INDEX], m_SweepInfo.BuffLevels[SWEEP_INFO_BUFF_LEVEL_INDEX].Level);
                if (SWEEP_INFO_BUFF_LEVEL_INDEX >= m_SweepInfo.BuffLevels.Count - 1)
                {
                    m_BtnTxt.text = LanguageManager.Instance.GetText("breakThrough", "nextStep");
                }
            }
            else
            {
                UIFourHolesBuffAddInfo info = m_Screen.GetComponentInChildren<UIFourHolesBuffAddInfo>();
                BreakThroughManager.Instance.NextSweepStep(OnClickNextSweepCallback);
            }
        }

        /// <summary>
        /// Advances only from SweepReward or BuffAdd, reloads SweepInfo from the manager, and
        /// rebuilds this page. It refreshes the main page's star and point counts if that page is
        /// open. On HideBox or any error, nothing changes.
        /// </summary>
        public void OnClickNextSweepCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (m_Type < ShowType.HideBox)
                {
                    m_Type = m_Type + 1;
                    m_SweepInfo = BreakThroughManager.Instance.CurInfo.SweepInfo;
                    Init(m_SweepInfo);
                    UIPage page = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage");
                    if (page != null)
                    {
                        UIFourHolesMainPage script = page as UIFourHolesMainPage;
                        script.RefreshStar();
                    }
                }
            }
        }

        /// <summary>
        /// On success this page closes and the full main page open flow runs again for the new
        /// level.
        /// </summary>
        public void OnClickHideBoxNextLevel(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Close();
                UIFourHolesMainPage.OpenBreakThroughMainPage();
            }
        }
    }
}
