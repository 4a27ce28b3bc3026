/*
 * Fills one row of the fight-power ranking from a PlayerRankInfo: rank, name, country badge, power
 * and up to two hero icons. Clicking the row requests that player's details, and the reply opens
 * the player info page filled with them.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIFpuRankCell : MonoBehaviour
    {
        public UILabel m_rank;
        public UISprite m_rankSp;

        public UILabel m_playerName;
        public UISprite m_countrySp;

        public UILabel m_fightPower;

        public UIGrid m_grid;

        private PlayerRankInfo m_playerInfo;

        public void Init(PlayerRankInfo info)
        {
            m_playerInfo = info;
            //排名
            int rank = info.Rank;
            // Ranks 1–3 use a sprite, so rank 2 gives "liaotian_img_2". Any other rank, zero or
            // negative included, is shown as a number.
            if (rank <= 3 && rank >= 1)
            {
                m_rankSp.gameObject.SetActive(true);
                m_rankSp.spriteName = "liaotian_img_" + rank;
                m_rank.gameObject.SetActive(false);
            }
            else
            {
                m_rank.text = rank.ToString();
                m_rank.gameObject.SetActive(true);
                m_rankSp.gameObject.SetActive(false);
            }
            //名字
            m_playerName.text = info.CurPlayer.Name;

            //国家
            m_countrySp.gameObject.SetActive(true);
            // Only Qi and Jin have a badge sprite; for any other country the badge is hidden.
            if (info.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
            {
                m_countrySp.spriteName = "liaotian_txt_jiguo";
            }
            else if (info.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
            {
                m_countrySp.spriteName = "liaotian_txt_jinguo";
            }
            else
            {
                m_countrySp.gameObject.SetActive(false);
            }

            //战力
            m_fightPower.text = info.Number1.ToString();

            //武将头像
            int i = 0;
            UITools.CleanParentChlid(m_grid.gameObject);
            foreach (var item in info.CurPlayer.Heros)
            {
                if (i >= 2)
                    break;

                HeroIcon icon = IconFact.CreateHeroIcon(item.Value);
                UITools.AddChildAutoDepth(icon.gameObject, m_grid.GetComponent<UIWidget>());
                icon.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                ++i;
            }

            UITools.AddEventListenerClick(gameObject, OnClickCell);
        }

        //点击查看详情
        void OnClickCell(GameObject obj)
        {
            SendGetPlayerDetailInfoMessage();
        }

        void SendGetPlayerDetailInfoMessage()
        {
            CSGetPlayerDetailInfoMessage csMsg = new CSGetPlayerDetailInfoMessage();
            csMsg.playerId = m_playerInfo.CurPlayer.Uid;
            // The reply is handled in ReceiveGetPlayerDetailInfoMessage.
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, csMsg, ReceiveGetPlayerDetailInfoMessage, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        // # 收到其他玩家详细信息
        void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // A failed request is dropped and no page opens.
            if (!bSuccess)
                return;

            SCGetPlayerDetailInfoMessage msg = (SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
            var page = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage") as UIPlayerInfoPage;
            page.FreshData(msg);
        }
    }
}
