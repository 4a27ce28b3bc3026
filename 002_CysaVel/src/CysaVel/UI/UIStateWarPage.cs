/*
 * Entry page for a battle mode with three views: info, difficulty choice and buying times. It
 * switches between them by placing the chosen view at the origin and the others at x -1000.
 * Opening fills the static texts and asks StateWarManager for data; PageIsDone stays false until
 * that reply succeeds and RefreshData fills in the times, cooldown and one-key cost. Every frame
 * the cooldown label is rewritten from the manager's cached info. The one-key action asks the
 * server to finish the mode directly and opens the result page with the reply.
 */
using UnityEngine;

namespace CysaVel.UI
{ 
    public class UIStateWarPage : UIPage
    {
        public UILabel m_stateLab;
        public UILabel m_cdTimeLab;
        public UILabel m_timeLab;
        public UILabel m_btnLab;
        public UIButton m_buyTimeBtn;
        public UIButton m_okBtn;

        public GameObject m_firstPage;
        public GameObject m_secondPage;
        public GameObject m_buyTimePage;

        public UILabel m_easyRewardLab;
        public UILabel m_normalRewardLab;
        public UILabel m_hardRewardLab;
        public UILabel m_chooseDiffcult;

        public UILabel m_vipPlayerLab;
        public UILabel m_okBtnLab;
        public UILabel m_cancleBtnLab;

        public UILabel m_label_1_1;
        public UILabel m_label_1_2;
        public UILabel m_label_2;

        public UISprite m_costIcon;
        public UILabel m_costAmount;
        public UILabel m_oneKeyLb;
        public UIButton m_oneKeyBtn;

        public GameObject m_onekeyLock;

        /// <summary>
        /// PageIsDone is cleared before the request so the page counts as unfinished until
        /// EnterStateWarCallBack sets it.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            PageIsDone = false;
            InitInfo();
            GetServerData();
        }

        private void InitInfo()
        {
            m_stateLab.text = LanguageManager.Instance.GetText("StateWar", "shuoming");
            m_cdTimeLab.text = LanguageManager.Instance.GetText("StateWar", "cdTime");
            m_timeLab.text = LanguageManager.Instance.GetText("StateWar", "time");
            m_btnLab.text = LanguageManager.Instance.GetText("StateWar", "ok");

            m_easyRewardLab.text = LanguageManager.Instance.GetText("StateWar", "easyReward");
            m_normalRewardLab.text = LanguageManager.Instance.GetText("StateWar", "normalReward");
            m_hardRewardLab.text = LanguageManager.Instance.GetText("StateWar", "hardReward");
            m_chooseDiffcult.text = LanguageManager.Instance.GetText("StateWar", "choose");
            // Optional labels and buttons are null-checked through Unity's object truth test.
            if (m_oneKeyLb)
            {
                m_oneKeyLb.text = LanguageManager.Instance.GetText("StateWar", "oneKeyPass");
            }
        }

        private void RefreshData()
        {
            // isShowOneKeyBtn is finally decided by the module switch below, and it sets whether
            // the cost icon is visible.
            var isShowOneKeyBtn = true;
            m_cdTimeLab.text = LanguageManager.Instance.GetText("StateWar", "cdTime") + StateWarManager.Instance.stateWarInfo.GetCdTimeDesc();
            m_timeLab.text = LanguageManager.Instance.GetText("StateWar", "time") + StateWarManager.Instance.stateWarInfo.dailyCanUseTimes + "/" + StateWarManager.Instance.stateWarInfo.dailyMaxTimes;
            if (m_costIcon)
            {
                m_costIcon.spriteName = UICommon.GetEconomySprName(StateWarManager.Instance.stateWarInfo.oneKeyCost.ObjId).ToString();
                m_costIcon.MakePixelPerfect();
                isShowOneKeyBtn = true;
            }
            if (m_costAmount)
            {
                m_costAmount.text = StateWarManager.Instance.stateWarInfo.oneKeyCost.Num.ToString();
            }

            if (m_oneKeyBtn)
            {
                // Below oneKeyLevel the button takes grey sprites and the lock shows. At or above
                // it, the button gets normal sprites, its state is reset to Normal and the lock is
                // hidden.
                if (UserManager.Instance.CurPlayer.Level < StateWarManager.Instance.stateWarInfo.oneKeyLevel)
                {
                    m_oneKeyBtn.normalSprite = "pu_img_huitai";
                    m_oneKeyBtn.pressedSprite = "pu_img_huitai";
                    m_onekeyLock.SetActive(true);
                }
                else
                {
                    m_oneKeyBtn.normalSprite = "pu_btn_dianjitai_erjianniu";
                    m_oneKeyBtn.pressedSprite = "pu_btn_changtai_erjianniu";
                    m_oneKeyBtn.state = UIButtonColor.State.Normal;
                    m_onekeyLock.SetActive(false);
                }
            }
            // With the one-key module off, the button hides and the OK button moves to world x 0,
            // keeping its y and z.
            if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.BloodBattleOneKeyOnOff))
            {
                m_oneKeyBtn.gameObject.SetActive(true);
                isShowOneKeyBtn = true;
            }
            else
            {
                m_oneKeyBtn.gameObject.SetActive(false);
                isShowOneKeyBtn = false;
                m_okBtn.gameObject.transform.position = new Vector3(0, m_okBtn.gameObject.transform.position.y, m_okBtn.gameObject.transform.position.z);
            }
            m_okBtn.gameObject.SetActive(true);
            m_costIcon.gameObject.SetActive(isShowOneKeyBtn);
        }

        private void GetServerData()
        {
            StateWarManager.Instance.GetStateWarInfo(EnterStateWarCallBack, null);
        }

        /// <summary>
        /// On failure the components of both buttons are disabled and PageIsDone stays false.
        /// </summary>
        private void EnterStateWarCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshData();
                PageIsDone = true;
            }
            else
            {
                m_buyTimeBtn.enabled = false;
                m_okBtn.enabled = false;
            }
        }

        /// <summary>
        /// Runs each frame, but does nothing until stateWarInfo exists.
        /// </summary>
        private void Update()
        {
            UpdateCdTime();
        }

        private void UpdateCdTime()
        {
            if (StateWarManager.Instance.stateWarInfo != null)
            {
                if (!StateWarManager.Instance.stateWarInfo.IsCdEnd())
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("StateWar", "cdTime")
                        + StateWarManager.Instance.stateWarInfo.GetCdTimeDesc();
                }
                else
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("StateWar", "canDo");
                }
            }
        }

        /// <summary>
        /// Checks run in order: first whether the cooldown is unfinished, then whether daily uses
        /// are exactly 0; only then is the difficulty view shown.
        /// </summary>
        public void OnClickOkBtn()
        {
            if (StateWarManager.Instance.stateWarInfo != null)
            {
                if (!StateWarManager.Instance.stateWarInfo.IsCdEnd())
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("StateWar", "cdTimeTips"));
                }
                else if (StateWarManager.Instance.stateWarInfo.dailyCanUseTimes == 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("StateWar", "noTime"));
                }
                else
                {
                    m_firstPage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
                    m_secondPage.transform.localPosition = new Vector3(0f, 0f, 0f);
                    m_buyTimePage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// If the uses are already at the daily maximum, a message is shown; otherwise the
        /// buy-times view is filled in and shown.
        /// </summary>
        public void OnClickBuyBtn()
        {
            if (StateWarManager.Instance.stateWarInfo.dailyCanUseTimes == StateWarManager.Instance.stateWarInfo.dailyMaxTimes)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("StateWar", "enoughTime"));
            }
            else
            {
                int needMoney = 100;
                int buyTimes = 1;//已经购买次数
                int VipPlayerTimes = 5;//vip会员额外次数

                m_label_1_1.text = LanguageManager.Instance.GetText("StateWar", "isCost");
                m_label_1_2.text = needMoney.ToString() + LanguageManager.Instance.GetText("StateWar", "buyOneCount");
                m_label_2.text = string.Format(LanguageManager.Instance.GetText("StateWar", "todayHaveBuy"), buyTimes);
                m_vipPlayerLab.text = string.Format(LanguageManager.Instance.GetText("StateWar", "vipPlayer"), VipManager.Instance.CurPlayerVipLevel, VipPlayerTimes);
                m_okBtnLab.text = LanguageManager.Instance.GetText("StateWar", "ok");
                m_cancleBtnLab.text = LanguageManager.Instance.GetText("StateWar", "cancle");

                m_firstPage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
                m_secondPage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
                m_buyTimePage.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// The three difficulty buttons map to levels 0, 1 and 2 for RequestRexueBattle.
        /// </summary>
        public void OnClickEasyBtn()
        {
            EnterRexueBattle(0);
        }

        public void OnClickNormalBtn()
        {
            EnterRexueBattle(1);
        }

        public void OnClickHardBtn()
        {
            EnterRexueBattle(2);
        }

        public void OnClickBuyTimeBtn()
        {

        }

        /// <summary>
        /// Returns to the info view.
        /// </summary>
        public void OnClickCancleBtn()
        {
            m_firstPage.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_secondPage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
            m_buyTimePage.transform.localPosition = new Vector3(-1000f, 0f, 0f);
        }

        private void EnterRexueBattle(int level)
        {
            SceneManager.Instance.RequestRexueBattle(level);
        }

        /// <summary>
        /// When stateWarInfo.isOpen is false, the manager's errorMsg is shown and no request is
        /// sent.
        /// </summary>
        public void OnClickOneKey()
        {
            if (StateWarManager.Instance.stateWarInfo.isOpen)
            {
                StateWarManager.Instance.OneKeyGetThroughStateWar(OnOneKeyGetthroughBack, null);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(StateWarManager.Instance.stateWarInfo.errorMsg);
            }

        }
        /// <summary>
        /// On success the reply is read as SCBloodBattleOneKey, this page closes, and the result
        /// page receives the reply's kill counts, killJunGong, resultStar and rewards.
        /// </summary>
        private void OnOneKeyGetthroughBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                CysaVel.PB.SCBloodBattleOneKey msg = extraObj as CysaVel.PB.SCBloodBattleOneKey;
                Close();
                UIRexueResultPage win = UIPageManager.Instance.OpenPage("GuoZhan/UIRexueResultPage", string.Empty, true) as UIRexueResultPage;
                win.InitData(msg.killNum, msg.beKilledTimes, msg.killJunGong, msg.resultStar, msg.rewards,false);
            }
        }
    }
}
