/*
 * Lists the entries of the world or guild channel along with the player's own totals. The channel
 * comes from the "channel" option, defaulting to WORLD, and the two tabs switch it. Every refresh
 * sends a list request through ChatManager, and OnRefreshRecv rebuilds the grid with one
 * UIHongbaoCell per entry. RefreshHongbaoList is registered as a create callback in DoOpen and
 * removed in DoClose and OnDestroy. The page also refreshes when a covering page other than the
 * create page is removed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIHongbaoPage : UIPage
    {
        public UILabel m_myGetHongbao;
        public UILabel m_myGiveHongbao;
        public UILabel m_getHongbaoNum;
        public UILabel m_getCoinNum;
        public UILabel m_getRubyNum;
        public UILabel m_giveHongbaoNum;
        public UILabel m_giveCoinNum;
        public UILabel m_giveRubyNum;
        public UILabel m_refresh;
        public UILabel m_fahongbao;
        public List<GameObject> m_tabList;
        public UIScrollView m_scrollView;
        public UIGrid m_grid; 
        private int m_channel;

        protected override void DoOpen()
        {
            base.DoOpen();

            m_channel = (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD; 
            if (this.GetOptionValue("channel") != string.Empty)
            {
                m_channel = int.Parse(this.GetOptionValue("channel"));
            }

            // Registered before the first refresh; DoClose and OnDestroy both remove it, so either
            // way the page goes away drops the registration.
            ChatManager.Instance.AddHongbaoCreateCallback(RefreshHongbaoList); 

            Init();
            RefreshHongbaoList(); 
        }

        public override void DoClose()
        {
            base.DoClose();
            ChatManager.Instance.RemoveHongbaoCreateCallback(RefreshHongbaoList); 
        }

        private void OnDestroy()
        {
            ChatManager.Instance.RemoveHongbaoCreateCallback(RefreshHongbaoList);
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            Init();

            // Returning from the create page only re-applies texts and tabs, skipping the
            // immediate list request that other covering pages trigger.
            if (coverPage is UIHongbaoCreatePage)
            {
                return;
            }

            RefreshHongbaoList();
        }

        private void Init()
        {
            m_myGetHongbao.text = LanguageManager.Instance.GetText("Chat", "myGetHongbao");
            m_myGiveHongbao.text = LanguageManager.Instance.GetText("Chat", "myGiveHongbao");
            m_refresh.text = LanguageManager.Instance.GetText("common", "refreshSpace");
            m_fahongbao.text = LanguageManager.Instance.GetText("Chat", "iwantfahb");

            // Tabs are renamed to their index for OnToggleChange, and assigning onClick with =
            // replaces any earlier handler on repeated Init calls. Only the tab matching m_channel
            // is switched on: WORLD selects tab 0, GUILD selects tab 1, and any other channel
            // leaves both off.
            for (int i = 0; i < m_tabList.Count; i++)
            {
                m_tabList[i].name = i.ToString(); 
                UIEventListener.Get(m_tabList[i]).onClick = OnToggleChange;
                if ((m_channel == (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD && i == 0) ||
                    (m_channel == (int)CysaVel.PB.HongbaoRecord.ChannelType.GUILD && i == 1))
                {
                    m_tabList[i].GetComponent<UIToggle>().value = true;
                }
                else
                {
                    m_tabList[i].GetComponent<UIToggle>().value = false;
                }
            }
        }

        private void RefreshHongbaoList()
        {
            ChatManager.Instance.SendGetHongbaoList(m_channel, OnRefreshRecv, null);  
        }

        private void OnRefreshRecv(int suc, object extraObj, object customObj)
        {
            if (suc == 0)
            {
                List<ClientHongbaoInfo> tList = extraObj as List<ClientHongbaoInfo>; 

                // The grid is cleared first, and each cell gets the scroll view so it can be
                // dragged. ResetPosition returns the view to the start after Reposition. The
                // summary labels read ChatManager's counters only after a successful reply.
                UITools.CleanParentChlid(m_grid.gameObject);
                for (int i = 0; i < tList.Count; i++)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/Chat/HongbaoItem");
                    obj.GetComponent<UIHongbaoCell>().Init(m_scrollView, tList[i]); 
                    UITools.AddChild(obj, m_grid.gameObject); 
                }
                m_grid.Reposition();
                m_scrollView.ResetPosition(); 

                m_getHongbaoNum.text = ChatManager.Instance.MyGrabHongbaoNum.ToString(); 
                m_getCoinNum.text = ChatManager.Instance.MyGrabHongbaoCoinNum.ToString();
                m_getRubyNum.text = ChatManager.Instance.MyGrabHongbaoRubyNum.ToString(); 
                m_giveHongbaoNum.text = ChatManager.Instance.MySendHongbaoNum.ToString(); 
                m_giveCoinNum.text = ChatManager.Instance.MySendHongbaoCoinNum.ToString(); 
                m_giveRubyNum.text = ChatManager.Instance.MySendHongbaoRubyNum.ToString(); 
            }
        }

        public void OnRefreshClick()
        {
            RefreshHongbaoList(); 
        }

        public void OnCreateClick()
        {
            string selfOptionValue = string.Format("channel={0}", m_channel);
            UIPageManager.Instance.OpenPage("Chat/UIHongbaoCreatePage", selfOptionValue, true); 
        }

        public void OnRuleClick()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=hongbao", true);
        }

        /// <summary>
        /// Names other than "0" and "1" keep the channel but still trigger a refresh.
        /// </summary>
        private void OnToggleChange(GameObject obj)
        {
            string aimName = obj.name;
            switch (aimName)
            {
                case "0":
                    m_channel = (int)CysaVel.PB.HongbaoRecord.ChannelType.WORLD;
                    break;
                case "1":
                    m_channel = (int)CysaVel.PB.HongbaoRecord.ChannelType.GUILD;
                    break;
            }
            RefreshHongbaoList();
        }
    }
}
