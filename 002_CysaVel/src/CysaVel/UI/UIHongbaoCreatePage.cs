/*
 * Lets the player set up a new entry for a chat channel and send it. The channel arrives as the
 * "channel" page option, and two toggles switch between a coin mode and a ruby mode. Each mode
 * loads the count and cost bounds for the current channel from ChatManager limit values, plus a
 * scale factor, and resets count and cost to their minimums. Step buttons and a number keyboard
 * change count and cost, and RefreshValues redraws the labels after each change. OnCreateBtn
 * checks send times, ruby balance and the count against the total, then sends the request through
 * ChatManager and closes the page.
 */
using UnityEngine;
using System.Collections.Generic; 


namespace CysaVel.UI
{
    public class UIHongbaoCreatePage : UIPage
    {
        public UILabel m_labZongE;
        public UILabel m_labZongEValue;
        public UILabel m_labHongbaoNum; 
        public UILabel m_labHongbaoNumValue;
        public UILabel m_labCost;
        public UILabel m_labCostValue;
        public UILabel m_labHbCreateLeftTimes;
        public UILabel m_labHave;
        public UILabel m_labHaveRubyValue;
        public UILabel m_labBtnWord;
        public UILabel m_labCoinHb;
        public UILabel m_labRubyHb;
        public UISprite m_titleSp; 
        public UISprite m_iconSp; 
        public UIInput m_countentInput;
        public UIWidget m_keyboardRoot; 
        public List<UIToggle> m_toggleList; 
        /// <summary>
        /// Current count and cost chosen by the player; the step buttons keep them within the
        /// min/max fields below, while keyboard edits write them directly.
        /// </summary>
        private int m_hongbaoNum;
        private int m_hongbaoCost; 
        /// <summary>
        /// Bounds loaded by SetCoinHongbaoMode or SetRubyHongbaoMode for the current channel; an
        /// unknown channel leaves the previous values in place.
        /// </summary>
        private int m_hongbaoNumMin;
        private int m_hongbaoNumMax;
        private int m_hongbaoCostMin;
        private int m_hongbaoCostMax;  
        /// <summary>
        /// Multiplier from cost to shown total, taken from ChatManager's coin or ruby scale
        /// according to the active mode.
        /// </summary>
        private int m_curScale;
        private int m_channel;  
        /// <summary>
        /// Compared against HongbaoType.COIN and RUBY in OnCreateBtn and sent as the type; only
        /// OnToggleChange assigns it.
        /// </summary>
        private int m_curType;

        protected override void DoOpen()
        {
            base.DoOpen();

            // Without a "channel" option, m_channel keeps its current value, which is 0 on a first
            // open; int.Parse throws on non-numeric text.
            if (this.GetOptionValue("channel") != string.Empty)
            {
                m_channel = int.Parse(this.GetOptionValue("channel")); 
            }

            Init(); 
        }

        private void Init()
        {
            switch (m_channel)
            {
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD:
                    m_titleSp.spriteName = "hongbao_img_12"; 
                    break;
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.GUILD:
                    m_titleSp.spriteName = "hongbao_img_13"; 
                    break;
                default:
                    LogFact.Inst().LogError("UIHongbaoPage channel error !!");
                    break;
            }

            // Each toggle is renamed to its index so OnToggleChange can tell them apart by name:
            // the first becomes "0" (coin), the second "1" (ruby).
            for (int i = 0; i < m_toggleList.Count; i++)
            {
                m_toggleList[i].name = i.ToString(); 
                UIEventListener.Get(m_toggleList[i].gameObject).onClick += OnToggleChange; 
            }

            m_labZongE.text = LanguageManager.Instance.GetText("Chat", "zongjine");
            m_labHongbaoNum.text = LanguageManager.Instance.GetText("Chat", "hongbaoNum");
            m_labCost.text = LanguageManager.Instance.GetText("Chat", "xiaohao"); 
            m_labHave.text = LanguageManager.Instance.GetText("common", "have");
            m_labBtnWord.text = LanguageManager.Instance.GetText("Chat", "putmoneyinhb");
            m_labCoinHb.text = LanguageManager.Instance.GetText("Chat", "coinhongbao");
            m_labRubyHb.text = LanguageManager.Instance.GetText("Chat", "rubyhongbao");
            // Read once here; no other method in this class updates this label.
            m_labHaveRubyValue.text = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); 
            m_countentInput.defaultText = LanguageManager.Instance.GetText("Chat", "hongbaoliuyan");

            // Coin mode must load first, because the next two lines start count and cost at the
            // minimums it has just read.
            SetCoinHongbaoMode(); 

            m_hongbaoNum = m_hongbaoNumMin;
            m_hongbaoCost = m_hongbaoCostMin;
            RefreshValues();
        }

        private void RefreshValues()
        {
            m_labHongbaoNumValue.text = m_hongbaoNum.ToString();
            m_labCostValue.text = m_hongbaoCost.ToString(); 
            // Total is cost times the mode's scale, e.g. cost 5 with scale 100 shows 500.
            m_labZongEValue.text = (m_hongbaoCost * m_curScale).ToString(); 
        }

        private void SetCoinHongbaoMode()
        {
            m_iconSp.spriteName = "pu_img_tongqian";  
            m_iconSp.MakePixelPerfect(); 
            // The localized text is a format string whose {0} is filled with the remaining coin
            // send times.
            m_labHbCreateLeftTimes.text = string.Format(LanguageManager.Instance.GetText("Chat", "todaycanfatimes"), ChatManager.Instance.MyLeftCoinSendTimes);

            switch (m_channel)
            {
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD:
                    m_hongbaoNumMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MIN_NUM_WORLD); 
                    m_hongbaoNumMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MAX_NUM_WORLD); 
                    m_hongbaoCostMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MIN_COST_WORLD); 
                    m_hongbaoCostMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MAX_COST_WORLD); 
                    break;
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.GUILD:
                    m_hongbaoNumMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MIN_NUM_GUILD); 
                    m_hongbaoNumMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MAX_NUM_GUILD); 
                    m_hongbaoCostMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MIN_COST_GUILD); 
                    m_hongbaoCostMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.COIN_HONGBAO_MAX_COST_GUILD); 
                    break;
                default:
                    LogFact.Inst().LogError("UIHongbaoPage channel error !!");
                    break;
            }

            // This scale feeds both the shown total in RefreshValues and the count check in
            // OnCreateBtn.
            m_curScale = ChatManager.Instance.CoinHongbaoScale; 
        }

        /// <summary>
        /// Mirrors SetCoinHongbaoMode with the ruby icon, ruby send times, ruby limit types and the
        /// ruby scale.
        /// </summary>
        private void SetRubyHongbaoMode()
        {
            m_iconSp.spriteName = "pu_img_yuanbao";
            m_iconSp.MakePixelPerfect(); 
            m_labHbCreateLeftTimes.text = string.Format(LanguageManager.Instance.GetText("Chat", "todaycanfatimes"), ChatManager.Instance.MyLeftRubySendTimes);

            switch (m_channel)
            {
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD:
                    m_hongbaoNumMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MIN_NUM_WORLD); 
                    m_hongbaoNumMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MAX_NUM_WORLD); 
                    m_hongbaoCostMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MIN_COST_WORLD); 
                    m_hongbaoCostMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MAX_COST_WORLD);
                    break;
                case (int)CysaVel.PB.HongbaoRecord.ChannelType.GUILD:
                    m_hongbaoNumMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MIN_NUM_GUILD); 
                    m_hongbaoNumMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MAX_NUM_GUILD); 
                    m_hongbaoCostMin = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MIN_COST_GUILD); 
                    m_hongbaoCostMax = ChatManager.Instance.GetHongbaoLimitValue((int)CysaVel.PB.LimitConfig.Type.RUBY_HONGBAO_MAX_COST_GUILD); 
                    break;
                default:
                    LogFact.Inst().LogError("UIHongbaoPage channel error !!");
                    break;
            }

            m_curScale = ChatManager.Instance.RubyHongbaoScale; 
        }

        /// <summary>
        /// Switching mode reloads the bounds first and then resets count and cost to the new
        /// minimums, so values from the other mode can't sit outside the new range. Names other
        /// than "0" and "1" change nothing.
        /// </summary>
        public void OnToggleChange(GameObject obj)
        {
            string aimName = obj.name;
            switch (aimName)
            {
                case "0":
                    m_curType = (int)CysaVel.PB.HongbaoRecord.HongbaoType.COIN;
                    SetCoinHongbaoMode();
                    m_hongbaoNum = m_hongbaoNumMin;
                    m_hongbaoCost = m_hongbaoCostMin;
                    RefreshValues(); 
                    break;
                case "1":
                    m_curType = (int)CysaVel.PB.HongbaoRecord.HongbaoType.RUBY;
                    SetRubyHongbaoMode();
                    m_hongbaoNum = m_hongbaoNumMin;
                    m_hongbaoCost = m_hongbaoCostMin;
                    RefreshValues(); 
                    break;
            }
        }

        /// <summary>
        /// Step buttons move by one and stop at the bounds, e.g. with min 1 a count of 1 stays 1;
        /// the labels are redrawn either way.
        /// </summary>
        public void OnHongbaoNumMinus()
        {
            if (m_hongbaoNum > m_hongbaoNumMin)
            {
                m_hongbaoNum--;
            }

            RefreshValues(); 
        }

        public void OnHongbaoNumAdd()
        {
            if (m_hongbaoNum < m_hongbaoNumMax)
            {
                m_hongbaoNum++;
            }

            RefreshValues(); 
        }

        public void OnHongbaoCostMinus()
        {
            if (m_hongbaoCost > m_hongbaoCostMin)
            {
                m_hongbaoCost--;
            }

            RefreshValues();  
        }

        public void OnHongbaoCostAdd()
        {
            if (m_hongbaoCost < m_hongbaoCostMax)
            {
                m_hongbaoCost++;
            }

            RefreshValues();  
        }

        /// <summary>
        /// Opens a number keyboard bounded by the count range and seeded with the current count;
        /// OnEditHongbaoNum receives the edited text.
        /// </summary>
        public void OnHongbaoNumClick()
        {
            GameObject toInsertNumKey = UITools.CreatObj("UI/UICom/UINumberKeyBoard");
            toInsertNumKey.GetComponent<UINumberKeyBoard>().Init(m_hongbaoNumMin, m_hongbaoNumMax, m_hongbaoNum);
            toInsertNumKey.GetComponent<UINumberKeyBoard>().m_editCallback = OnEditHongbaoNum; 
            UITools.AddChildAutoDepth(toInsertNumKey, m_keyboardRoot);  
        }

        /// <summary>
        /// Same as OnHongbaoNumClick but for the cost range, with OnEditHongbaoCost as the
        /// callback.
        /// </summary>
        public void OnHongbaoCostClick()
        {
            GameObject toInsertNumKey = UITools.CreatObj("UI/UICom/UINumberKeyBoard");
            toInsertNumKey.GetComponent<UINumberKeyBoard>().Init(m_hongbaoCostMin, m_hongbaoCostMax, m_hongbaoCost);
            toInsertNumKey.GetComponent<UINumberKeyBoard>().m_editCallback = OnEditHongbaoCost; 
            UITools.AddChildAutoDepth(toInsertNumKey, m_keyboardRoot);  
        }

        public void OnRubyAddBtn()
        {
            UIPageManager.Instance.OpenPage("Payment/UIPaymentPage", string.Empty, true); 
        }

        public void OnRuleClick()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=hongbao", true);
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a message and stops: no send times left
        /// for the chosen type, then cost above the ruby balance, then a total below the count. For
        /// example, cost 2 with scale 1 and count 5 is refused, since 2 &lt; 5.
        /// </summary>
        public void OnCreateBtn()
        {
            if (m_curType == (int)CysaVel.PB.HongbaoRecord.HongbaoType.COIN && ChatManager.Instance.MyLeftCoinSendTimes <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "leftFahongbaoUseup")); 
                return; 
            }

            if (m_curType == (int)CysaVel.PB.HongbaoRecord.HongbaoType.RUBY && ChatManager.Instance.MyLeftRubySendTimes <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "leftFahongbaoUseup2")); 
                return; 
            }

            if (m_hongbaoCost > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby")); 
                return; 
            }

            if (m_hongbaoCost * m_curScale < m_hongbaoNum)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "hongbaoNumerrortip")); 
                return; 
            }

            // An empty message is replaced by the localized default text before sending.
            string content = m_countentInput.value;
            if (content == string.Empty)
            {
                content = LanguageManager.Instance.GetText("Chat", "hongbaoDefaultContent");
            }

            ChatManager.Instance.SendCreateHongbao(m_channel, m_hongbaoNum, m_hongbaoCost, content, m_curType); 

            // The page closes right after the request is sent, without waiting for a reply.
            this.Close(); 
        }

        /// <summary>
        /// Text that doesn't parse makes int.TryParse set the count to 0; the value is stored as
        /// given, with no clamping here.
        /// </summary>
        private void OnEditHongbaoNum(string value)
        {
            int.TryParse(value, out m_hongbaoNum);
            RefreshValues(); 
        }

        private void OnEditHongbaoCost(string value)
        {
            int.TryParse(value, out m_hongbaoCost);
            RefreshValues(); 
        }
    }
}
