/*
 * Draws one gamble candidate row and handles its bets. Init stores the candidate and the page's
 * callback, then SetRank, CreatHeroIcon and RefreshGamble fill in the rank badge, captain icon,
 * name, level, rate, counts and button state. Clicking the hero icon requests that player's
 * details and opens the player info page with the reply. The normal and special bet handlers check
 * IsCanGambleAttention, send RequestChampionGambleDone with type 0 or 1, and on success invoke the
 * callback so the page refreshes every row.
 */
using UnityEngine;
using CysaVel;
using CysaVel.PB;

namespace CysaVel.UI
{
    //冠军神坛

    public class ChampionGamblePlayerCell : MonoBehaviour
    {
        public UISprite m_onetothreesp;
        public UILabel  m_threetoinfinitelb;
        public UIWidget m_heroicon;
        public UILabel  m_playernamelb;
        public UILabel  m_playerlvlb;
        public UILabel  m_ratelb;
        public GameObject m_btngm;
        public UILabel  m_norbtnlb;
        public UILabel  m_spebtnlb;
        public UILabel  m_norcountlb;
        public UILabel  m_specountlb;
        public GameObject m_isGambleDone; 

        private ChampionsGamblePlayerInfo m_data;
        public delegate void GambleDone();
        private GambleDone m_callback;
        public void Init(ChampionsGamblePlayerInfo c, bool isgamble,GambleDone call)
        {
            m_data = c;
            m_callback = call;
            m_norbtnlb.text = LanguageManager.Instance.GetText("zhenbagamble", "norbtn");
            m_spebtnlb.text = LanguageManager.Instance.GetText("zhenbagamble", "sepbtn");
            SetRank();
            CreatHeroIcon();
            RefreshGamble(isgamble);
        }

        private void SetRank()
        {
            // Both rank widgets are reset first. Ranks 1 to 3 show a sprite, and any other value,
            // such as 7, hides the sprite and shows the label text "7".
            m_threetoinfinitelb.gameObject.SetActive(false);
            m_onetothreesp.gameObject.SetActive(true);
            switch (m_data.rank)
            {
                case 1:
                    m_onetothreesp.spriteName = "liaotian_img_1";
                    break;
                case 2:
                    m_onetothreesp.spriteName = "liaotian_img_2";
                    break;
                case 3:
                    m_onetothreesp.spriteName = "liaotian_img_3";
                    break;
                default:
                    m_onetothreesp.gameObject.SetActive(false);
                    m_threetoinfinitelb.gameObject.SetActive(true);
                    m_threetoinfinitelb.text =m_data.rank.ToString();
                    break;
            }
        }

        private void CreatHeroIcon()
        {
            // Existing children are cleared so that repeated calls do not stack icons.
            UITools.CleanParentChlid(m_heroicon.gameObject);

            Hero h = m_data.playerinfo.GetHero(m_data.playerinfo.CaptainHeroId); //队长hero

            // Without a captain hero the method returns early, and the name and level labels are
            // left unset.
            if (h == null )
            {
                return;
            }

            HeroIcon cardIcon = IconFact.CreateHeroIcon(
                        h.Id,//英雄id
                        h.Level, //英雄等级
                        h.Quality,//英雄品质
                        h.Star,//英雄星级
                        this.OnClickHeroCallBack);//英雄回调

            // UIDragScrollView lets a drag that starts on the icon scroll the parent scroll view.
            cardIcon.gameObject.AddComponent<UIDragScrollView>();
            UITools.AddChildSafeAutoDepth(cardIcon.gameObject, m_heroicon);

            m_playernamelb.text = m_data.playerinfo.Name;
            // The level label joins the localized level word, a full-width colon and the number.
            m_playerlvlb.text = LanguageManager.Instance.GetText("common", "level") + "：" + m_data.playerinfo.Level; 
        }
        public void RefreshGamble(bool isgamble)
        {
            // The bet buttons are hidden once a bet has been placed.
            if (isgamble)
            {
                m_btngm.gameObject.SetActive(false);
            }
            else
            {
                m_btngm.gameObject.SetActive(true);
            }
            // The done marker shows only on the row whose player Uid matches the Uid the manager
            // recorded as the bet target.
            m_isGambleDone.gameObject.SetActive(ChampionsManager.Instance.ChampionsGambleInfo.GamblePlayerId == m_data.playerinfo.Uid);
            m_ratelb.text         = m_data.compensateRate.ToString();
            m_norcountlb.text     = m_data.norMoneyCount.ToString();
            m_specountlb.text     = m_data.supecialMoneyCount.ToString(); 
        }

        public void OnClickHeroCallBack(int heroId,HeroIcon icon)
        {
            SendGetPlayerDetailInfoMessage();
        }
        /// <summary>
        /// 请求玩家详情
        /// </summary>
        private void SendGetPlayerDetailInfoMessage()
        {
            CSGetPlayerDetailInfoMessage sData = new CSGetPlayerDetailInfoMessage();
            sData.playerId = m_data.playerinfo.Uid;
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, sData, ReceiveGetPlayerDetailInfoMessage, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // A failed request ends silently without opening the page.
            if (bSuccess == false)
            {
                return;
            }
            SCGetPlayerDetailInfoMessage ack = (SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
            // 玩家详细信息视图数据
            UIPlayerInfoPage playerInfoView = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
            playerInfoView.FreshData(ack);
        }


        private bool IsCanGambleAttention()
        {
            // The already-bet check comes first, so when both conditions hold only the gambledone
            // message appears; true is returned only when neither holds.
            if (ChampionsManager.Instance.ChampionsGambleInfo.IsGamble)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenbagamble","gambledone"));
            }
            else if ( !ChampionsManager.Instance.ChampionsGambleInfo.IsCanGambleTime)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenbagamble", "gambleisover"));
            }
            else
            {
                return  true;
            }
            return false;

        }
        public void OnClickNorGamble()
        {
            // Nothing is sent when the check fails, and the player has already seen the reason in
            // a popup.
            if(IsCanGambleAttention())
                ChampionsManager.Instance.RequestChampionGambleDone(m_data.playerinfo.Uid, 0,OnGambleCallBack, null);
        }
        public void OnClickSpeGamble()
        {
            if (IsCanGambleAttention())
                ChampionsManager.Instance.RequestChampionGambleDone(m_data.playerinfo.Uid, 1, OnGambleCallBack, null);
        }

        private void OnGambleCallBack(int errorCode, object extraObj, object customObj)
        {
            // After a failed bet, or when no callback was given, nothing is refreshed.
            if (errorCode == 0 && m_callback != null)
            {
                m_callback();
            } 
        }

    }

}
