/*
 * Shows one entry of a list and handles a tap on it. Init copies a ClientHongbaoInfo into labels
 * and shows either the available or the unavailable root, depending on m_leftGrab. A tap with
 * grabs left sends a grab request through ChatManager, and on success OnGrabRecv opens the detail
 * page and the reward popup. A tap with no grabs left opens the detail page directly. Init must
 * run before any handler, since every handler reads m_hongbaoInfo.
 */
using UnityEngine;


namespace CysaVel.UI
{
    public class UIHongbaoCell : MonoBehaviour
    {
        public UILabel m_labName;
        public UILabel m_labContent;
        public UILabel m_labContent2; 
        public UILabel m_labEmpty;
        public UILabel m_labClickDetail; 
        public GameObject m_availableRoot;
        public GameObject m_unAvailableRoot; 
        public UIDragScrollView m_checkPlayerDetail; 
        private ClientHongbaoInfo m_hongbaoInfo;

        /// <summary>
        /// Both drag components point at the list's scroll view, so a drag that starts on the cell
        /// or on the detail child still scrolls the list. Exactly one root is active: m_leftGrab 3
        /// shows m_availableRoot, while 0 or a negative value shows m_unAvailableRoot.
        /// </summary>
        public void Init(UIScrollView scrollview, ClientHongbaoInfo info)
        {
            m_hongbaoInfo = info;
            GetComponent<UIDragScrollView>().scrollView = scrollview;
            m_checkPlayerDetail.scrollView = scrollview;
            m_availableRoot.SetActive(info.m_leftGrab > 0);
            m_unAvailableRoot.SetActive(info.m_leftGrab <= 0); 
            m_labName.text = info.m_playerName;
            m_labContent.text = info.m_content;
            m_labContent2.text = info.m_content; 
            m_labEmpty.text = LanguageManager.Instance.GetText("Chat", "yiqiangguang");
            m_labClickDetail.text = LanguageManager.Instance.GetText("Chat", "clickCheckDetail"); 
        }

        public void OnCheckPlayerDetail()
        {
            // Outside the MMO battle type the tap does nothing; otherwise it takes the same path
            // as OnClick.
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO) return; 
            OnClick(); 
        }

        private void SendGetPlayerDetailInfoMessage()
        {
            CysaVel.PB.CSGetPlayerDetailInfoMessage sendData = new CysaVel.PB.CSGetPlayerDetailInfoMessage();
            sendData.playerId = m_hongbaoInfo.m_playerId;

            NetManager.Instance.SendHttp(PB.OpDefine.CSGetPlayerDetailInfoMessage, sendData, ReceiveGetPlayerDetailInfoMessage, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // On failure nothing opens; on success the player info page is opened first and then
            // filled from the reply.
            if (!bSuccess) return;

            CysaVel.PB.SCGetPlayerDetailInfoMessage msgRecv = receiveData.GetPacketBody(PB.OpDefine.SCGetPlayerDetailInfoMessage) as CysaVel.PB.SCGetPlayerDetailInfoMessage;

            UIPlayerInfoPage uiPlayerInfoPage = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
            uiPlayerInfoPage.FreshData(msgRecv); 
        }

        private void OnClick()
        {
            if (m_hongbaoInfo.m_leftGrab > 0)
            {
                ChatManager.Instance.SendGrabHongbao(m_hongbaoInfo.m_id, OnGrabRecv, null); 
            }
            else
            {
                // The detail page reads this "id=..." option with long.Parse, e.g. id 42 gives
                // "id=42".
                string selfOptionValue = string.Format("id={0}", m_hongbaoInfo.m_id);
                UIPageManager.Instance.OpenPage("Chat/UIHongbaoDetailPage", selfOptionValue, true); 
            }
        }

        /// <summary>
        /// A suc of 0 means success: extraObj carries the reward list, which feeds the reward popup
        /// after the detail page opens.
        /// </summary>
        private void OnGrabRecv(int suc, object extraObj, object customObj)
        {
            if (suc == 0)
            {
                string selfOptionValue = string.Format("id={0}", m_hongbaoInfo.m_id);
                UIPageManager.Instance.OpenPage("Chat/UIHongbaoDetailPage", selfOptionValue, true);
                System.Collections.Generic.List<Reward> rewardsList = extraObj as System.Collections.Generic.List<Reward>;
                BoxManager.intance.CreatGetRewardPage(rewardsList); 
            }
        }
    }
}
