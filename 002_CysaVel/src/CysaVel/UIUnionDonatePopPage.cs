/*
 * A donation popup for one union building. Init copies a DonateInfo into the labels and caches
 * costs, gains, remaining times, experience and the player's gold and ruby. The left button
 * donates with gold (type 0) and the right with ruby (type 1). Each checks remaining times and
 * cached money, plus for non-zero cells whether experience is full, before sending
 * CangJingGeDonate. A successful reply lowers the remaining times, rebinds the labels through
 * Refresh, floats a "+exp" label for 0.5 s and shows a message. Closing then calls m_update if any
 * donation succeeded.
 */
using UnityEngine;
using System.Collections;
using CysaVel.PB;

namespace CysaVel
{
    public class UIUnionDonatePopPage : UI.UIPage
    {
        public UISprite m_unionPic;
        public UILabel m_name;
        public UILabel m_level;
        public UILabel m_expLab;
        public UISlider m_slider;
        public UILabel m_sliderLab;
        public UILabel m_leftTitle;
        public UILabel m_leftExpLab;
        public UILabel m_leftExpNum;
        public UILabel m_leftUnionCoinLab;
        public UILabel m_leftUnionCoinNum;
        public UILabel m_leftCost;
        public UILabel m_rightTitle;
        public UILabel m_rightExpLab;
        public UILabel m_rightExpNum;
        public UILabel m_rightUnionCoinLab;
        public UILabel m_rightUnionCoinNum;
        public UILabel m_rightCost;
        public UILabel m_lastNumLab;
        public UILabel m_lastNum;
        public UILabel m_des;

        public UILabel m_upLab;
        public UIWidget m_point;
        //已达最高级标记
        public GameObject m_maxPic;

        public UILabel m_leftBtnLab;
        public UILabel m_rightBtnLab;

        //回调函数 刷新仓井阁界面
        public delegate void CallBack();
        /// <summary>
        /// Invoked from DoClose, and only when at least one donation succeeded while this popup was
        /// open.
        /// </summary>
        public CallBack m_update;

        //剩余捐奉次数
        private int m_lastTimes;
        /// <summary>
        /// Used only for the "remaining/max" times text.
        /// </summary>
        private int m_maxTimes;
        //0 仓井阁
        private int m_donateType;
        //玩家金币数
        private long m_haveGoldMoney;
        //玩家砖石数
        private long m_haveRubyMoney;
        //金币花费数
        private int m_goldCost;
        //砖石花费数
        private int m_rubyCost;
        //是否上香
        private bool m_isDonate;

        /// <summary>
        /// These gains are stored by Init alone, so the floating label and message after a donation
        /// use the values from when the popup opened, not the ones Refresh displays.
        /// </summary>
        private int m_leftExp;
        private int m_rightExp;

        private int m_leftCoin;
        private int m_rightCoin;

        /// <summary>
        /// Compared on each click: for non-zero cells, curExp reaching maxExp blocks donating, and
        /// the same test turns on the max mark.
        /// </summary>
        private int m_curExp;
        private int m_maxExp;

        /// <summary>
        /// 是否点击右侧，0金币，1砖石
        /// </summary>
        private int m_clickFlag;
        // Use this for initialization
        public void Init(int cellId, int times, int maxTimes, DonateInfo info)
        {
            // cellId is kept as the donate type sent to the server; the badge sprite name ends in
            // info.badgeId.
            m_unionPic.gameObject.SetActive(true);
            m_unionPic.spriteName = "banghui_icon_" + info.badgeId;
            m_donateType = cellId;
            m_lastTimes = times;
            m_maxTimes = maxTimes;

            m_leftBtnLab.text = LanguageManager.Instance.GetText("lastZh", "donate");
            m_rightBtnLab.text = LanguageManager.Instance.GetText("lastZh", "donate");

            m_name.text = info.itemName;
            m_level.text = string.Format(LanguageManager.Instance.GetText("union", "popLevel"), info.level.ToString());

            m_expLab.text = LanguageManager.Instance.GetText("union", "popExp");
            // The slider shows curExp over nextExp as a float, e.g. 30 of 120 gives 0.25 with the
            // label "30/120". The max mark is only ever turned on here, never off.
            m_slider.value = (float)info.curExp / (float)info.nextExp;
            m_sliderLab.text = info.curExp.ToString() + "/" + info.nextExp.ToString();

            m_curExp = info.curExp;
            m_maxExp = info.nextExp;
            if (m_curExp >= m_maxExp)
            {
                m_maxPic.SetActive(true);
            }

            //金币捐献
            m_leftTitle.text = LanguageManager.Instance.GetText("union", "GoldTitle");
            m_leftExpLab.text = LanguageManager.Instance.GetText("union", "unionExp");
            m_leftExpNum.text = "+" + info.goldExp.ToString();

            m_leftExp = info.goldExp;

            m_leftUnionCoinLab.text = LanguageManager.Instance.GetText("union", "unionCoin");
            m_leftUnionCoinNum.text = "+" + info.goldUnionCoin.ToString();

            m_leftCoin = info.goldUnionCoin;

            m_leftCost.text = info.goldCost.ToString();
            m_goldCost = info.goldCost;

            //砖石捐献
            m_rightTitle.text = LanguageManager.Instance.GetText("union", "RubyTitle");
            m_rightExpLab.text = LanguageManager.Instance.GetText("union", "unionExp");
            m_rightExpNum.text = "+" + info.rubyExp.ToString();

            m_rightExp = info.rubyExp;

            m_rightUnionCoinLab.text = LanguageManager.Instance.GetText("union", "unionCoin");
            m_rightUnionCoinNum.text = "+" + info.rubyUnionCoin.ToString();

            m_rightCoin = info.rubyUnionCoin;

            m_rightCost.text = info.rubyCost.ToString();
            m_rubyCost = info.rubyCost;

            //成员捐献次数
            m_lastNumLab.text = LanguageManager.Instance.GetText("union", "donateTimes");
            m_lastNum.text = m_lastTimes.ToString() + "/" + m_maxTimes.ToString();
            //注解
            m_des.text = LanguageManager.Instance.GetText("union", "donateDes");

            // Money is read here and again after each success; the click checks compare these
            // cached values rather than a fresh read.
            m_haveGoldMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold);
            m_haveRubyMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
        }


        /// <summary>
        /// 金币上香
        /// </summary>
        public void OnClickLeft()
        {
            // The flag is set before any check, so DonateCallBack knows which side's gains to
            // show.
            m_clickFlag = 0;

            if (m_lastTimes > 0)             //今日是否还有上香次数
            {
                if (m_haveGoldMoney >= m_goldCost)          //是否有足够的金币
                {
                    // Cell 0 donates without the experience check, while other cells refuse once
                    // curExp reaches maxExp.
                    if (m_donateType == 0)                  //若点击仓井阁
                    {
                        UnionManager.Instance.CangJingGeDonate(m_donateType, 0, DonateCallBack);
                    }
                    else
                    {
                        if (m_curExp >= m_maxExp)          //以达到最高级
                        {
                            UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "upUnionLevel"));
                        }
                        else
                        {
                            UnionManager.Instance.CangJingGeDonate(m_donateType, 0, DonateCallBack);
                        }
                    }
                }
                else                                       //金币不足
                {
                    UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "goldNotEnough"));
                }
            }
            else         //剩余次数不足
            {
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "timeNotEnough"));
            }
        }
        /// <summary>
        /// 砖石上香
        /// </summary>
        public void OnClickRight()
        {
            // Mirrors OnClickLeft, using ruby and currency type 1.
            m_clickFlag = 1;
            if (m_lastTimes > 0)             //次数是否足够
            {
                if (m_haveRubyMoney >= m_rubyCost)            //砖石是否足够
                {
                    if (m_donateType == 0)
                    {
                        UnionManager.Instance.CangJingGeDonate(m_donateType, 1, DonateCallBack);
                    }
                    else
                    {
                        if (m_curExp >= m_maxExp)
                        {
                            UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "upUnionLevel"));
                        }
                        else
                        {
                            UnionManager.Instance.CangJingGeDonate(m_donateType, 1, DonateCallBack);
                        }
                    }
                }
                else                                                       //砖石不足
                {
                    UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "rubyNotEnough"));
                }
            }
            else                                               //次数不足
            {
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "timeNotEnough"));
            }
        }

        /// <summary>
        /// 注册捐献回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        /// <param name="customObj"></param>
        public void DonateCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only the success code changes anything: remaining times drop by one locally, and
            // extraObj is read as the updated DonateInfo.
            if (errorCode == (int)DictNetErrorEnum.SUCCESS)
            {
                m_lastTimes--;
                DonateInfo info = extraObj as DonateInfo;
                Refresh(info);                               //刷新界面 

                // A copy of the m_upLab template is parented under m_point, shown, and destroyed
                // 0.5 s later by delayToDestroy.
                UILabel upLab = GameObject.Instantiate(m_upLab);
                if (m_clickFlag == 1)                        //点击的右侧 砖石
                {
                    upLab.text = "+" + m_rightExp.ToString();
                    UI.BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("union", "donateOk"), m_rightCoin));
                }
                else                                         //点击的左侧 金币
                {
                    upLab.text = "+" + m_leftExp.ToString();
                    UI.BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("union", "donateOk"), m_leftCoin));
                }
                UITools.AddChildSafe(upLab.gameObject, m_point.gameObject);
                upLab.gameObject.SetActive(true);
                StartCoroutine(delayToDestroy(0.5f, upLab.gameObject));
            }
        }

        IEnumerator delayToDestroy(float time, GameObject obj)
        {
            yield return new WaitForSeconds(time);
            GameObject.Destroy(obj);
        }
        /// <summary>
        /// 刷新界面内容
        /// </summary>
        /// <param name="info"></param>
        private void Refresh(DonateInfo info)
        {
            // Marks that a donation succeeded, which makes DoClose call m_update.
            m_isDonate = true;

            m_level.text = string.Format(LanguageManager.Instance.GetText("union", "popLevel"), info.level.ToString());

            m_slider.value = (float)info.curExp / (float)info.nextExp;
            m_sliderLab.text = info.curExp.ToString() + "/" + info.nextExp.ToString();

            m_curExp = info.curExp;
            m_maxExp = info.nextExp;
            if (m_curExp >= m_maxExp)
            {
                m_maxPic.SetActive(true);
            }

            //金币捐献
            m_leftExpNum.text = "+" + info.goldExp.ToString();
            m_leftUnionCoinNum.text = "+" + info.goldUnionCoin.ToString();
            m_leftCost.text = info.goldCost.ToString();

            //砖石捐献
            m_rightExpNum.text = "+" + info.rubyExp.ToString();
            m_rightUnionCoinNum.text = "+" + info.rubyUnionCoin.ToString();
            m_rightCost.text = info.rubyCost.ToString();

            //成员捐献次数
            m_lastNum.text = m_lastTimes.ToString() + "/" + m_maxTimes.ToString();

            // Money is reread so the next click checks the balance left after this donation.
            m_haveGoldMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold);
            m_haveRubyMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
        }

        public override void DoClose()
        {
            base.DoClose();

            // m_update is skipped when nothing was donated or no callback was set.
            if (m_isDonate && m_update != null)
            {
                m_update();
            }
        }
    }
}
