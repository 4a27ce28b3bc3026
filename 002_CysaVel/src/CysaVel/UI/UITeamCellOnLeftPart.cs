/*
 * Renders one team member's row in the home page's left panel and opens team pages when tapped.
 * Init fills the level, VIP, HP, leader mark, icon and key icon from a ClientSceneTeamMemberInfo.
 * For the local player's own row, it also subscribes to TeamManager's HP change callback, so HP
 * then comes from the battle engine's main hero. UpdateState shows the member's answer to a leader
 * request, with a per-second countdown while waiting. UpdateFollowState shows the follow status,
 * UpdateHp swaps in fresh info, and OnDestroy drops the callback and any countdown.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamCellOnLeftPart : MonoBehaviour
    {
        public GameObject m_leaderMark;
        public UILabel m_playerLevel;
        public UILabel m_playerVipLv;
        public UILabel m_playerHpValue;
        public UILabel m_playerState;
        public UILabel m_playerFollowState;
        public UISlider m_playerHpSlider;
        public UITextureWrap m_playerIcon;
        public UISprite m_jiashaIcon;
        /// <summary>
        /// Id of the answer countdown timer and the seconds it still shows. UpdateState removes any
        /// previous timer before starting another.
        /// </summary>
        private int m_timeId;
        private int m_leftTime;
        /// <summary>
        /// UpdateHp replaces this, so later state, follow and click handling use the latest info.
        /// </summary>
        private ClientSceneTeamMemberInfo m_info;

        public void Init(ClientSceneTeamMemberInfo info)
        {
            m_info = info;
            m_leaderMark.GetComponent<UILabel>().text = LanguageManager.Instance.GetText("team", "dui");
            m_leaderMark.SetActive(info.IsLeader);
            m_playerLevel.text = LanguageManager.Instance.GetText("common", "level") + info.Level.ToString();
            m_playerVipLv.text = string.Format(LanguageManager.Instance.GetText("payment", "vipLv"), info.Vip);
            // HP is truncated to whole numbers for display, and the slider gets the ratio; for
            // example, 750 of 1000 gives 0.75.
            m_playerHpValue.text = ((int)info.CurrentHp).ToString() + "/" + ((int)info.MaxHp).ToString();
            m_playerHpSlider.value = (float)(info.CurrentHp / info.MaxHp);
            m_playerState.text = string.Empty;
            m_playerIcon.ResourcePath = "HeroIcon/" + UICommon.GetHeroIcon(info.LeaderHeroId);
            // Offline members get a grayed icon.
            m_playerIcon.GetComponent<GrayTexture>().SetGray(!info.IsOnline);

            if (info.PlayerId == UserManager.Instance.CurPlayer.Uid)
            {
                TeamManager.Instance.AddMyHpChangeCallback(OnMyHpChanged);
            }

            //网络环境差时 客户端数据没更新  如果不在线 显示离线状态
            if (!info.IsOnline)
            {
                m_playerHpValue.text = LanguageManager.Instance.GetText("Friends", "offline");
            }
            else if (info.MaxHp == 0)
            {
                // An online member with MaxHp 0 shows the notInSameLine text instead of numbers.
                // The offline text takes priority over it.
                m_playerHpValue.text = LanguageManager.Instance.GetText("team", "notInSameLine");
            }

            // The state and follow labels are set before the key icon is placed, because its
            // position depends on whether both are empty.
            UpdateState((int)TeamConfirmAnswerType.None);
            UpdateFollowState();

            m_jiashaIcon.gameObject.SetActive(info.IsHaveKey);
            if (info.IsHaveKey)
            {
                // Layers 1 and 2 each pick their own sprite; any other layer keeps the sprite
                // already set.
                if (DragonTreasureManager.Instance.CurLayerIndex == 1)
                {
                    m_jiashaIcon.spriteName = "ui_jiasha_zi";
                }
                else if (DragonTreasureManager.Instance.CurLayerIndex == 2)
                {
                    m_jiashaIcon.spriteName = "ui_jiasha_jin";
                }
                if (m_playerState.text.Length == 0 && m_playerFollowState.text.Length == 0)
                {
                    // With no state or follow text, the icon lines up with the state label's x.
                    // Otherwise it sits 50 units to the right; for example, x 120 becomes 170.
                    m_jiashaIcon.transform.localPosition = new Vector3( m_playerState.transform.localPosition.x, m_jiashaIcon.transform.localPosition.y, m_jiashaIcon.transform.localPosition.z);
                }
                else
                {
                    m_jiashaIcon.transform.localPosition = new Vector3(m_playerState.transform.localPosition.x + 50, m_jiashaIcon.transform.localPosition.y, m_jiashaIcon.transform.localPosition.z);
                }
            }
        }

        private void OnMyHpChanged()
        {
            // Reads HP from the battle engine's main player hero instead of team info. Nothing
            // changes while there is no such hero.
            Battle.Engine.EngineHero mainPlayHero = SceneManager.Instance.m_battleEngine.mainPlayerHero;
            if (mainPlayHero != null)
            {
                m_playerHpValue.text = ((int)mainPlayHero.heroAttribtueManager.hp).ToString() + "/" + ((int)mainPlayHero.heroAttribtueManager.maxHp.value).ToString();
                m_playerHpSlider.value = (float)(mainPlayHero.heroAttribtueManager.hp / mainPlayHero.heroAttribtueManager.maxHp.value);
            }
        }

        public void UpdateState(int state)
        {
            // Any running countdown stops first, so a new answer replaces it.
            TimerFactory.GetInstance().Remove(m_timeId);
            // Leaders show nothing, and members whose TrustMode is Agree always show confirmed,
            // whatever state is passed.
            if (m_info.IsLeader)
            {
                m_playerState.text = string.Empty;
                return;
            }
            if (m_info.TrustMode == (int)TeamEnum.TRUST_MODE.Agree)
            {
                m_playerState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "confirmed") + "[-]";
                return;
            }

            switch (state)
            {
                case (int)TeamConfirmAnswerType.Reject:
                    m_playerState.text = "[ff0000]" + LanguageManager.Instance.GetText("team", "refused") + "[-]";
                    break;
                case (int)TeamConfirmAnswerType.Agree:
                    m_playerState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "confirmed") + "[-]";
                    break;
                case (int)TeamConfirmAnswerType.Wait:
                    // The wait time comes from config and is shown at once. With a value of 10,
                    // the label reads 10s, then 9s after the first tick, and clears on reaching 0.
                    m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime);
                    m_timeId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                    m_playerState.text = m_leftTime + "s";
                    break;
                case (int)TeamConfirmAnswerType.None:
                    m_playerState.text = string.Empty;
                    break;
                // Unknown values leave the label as it is.
                default:
                    break;
            }
        }

        public void UpdateFollowState()
        {
            if (m_info.IsLeader)
            {
                m_playerFollowState.text = string.Empty;
                return;
            }

            if (m_info.FollowStatus == (int)TeamEnum.TEAMM_FOLLOW_STATUS.START)
            {
                // MaxHp 0 selects the inSending text, the same condition that Init uses for
                // notInSameLine.
                if (m_info.MaxHp == 0)
                {
                    m_playerFollowState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "inSending") + "[-]";
                }
                else
                {
                    m_playerFollowState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "follow") + "[-]";
                }
            }
            else
            {
                m_playerFollowState.text = string.Empty;
            }
        }

        private void UpdateTimer(string str)
        {
            m_leftTime--;
            m_playerState.text = m_leftTime + "s";

            // At zero or below, the label is cleared and the timer removes itself.
            if (m_leftTime <= 0)
            {
                m_playerState.text = string.Empty;
                TimerFactory.GetInstance().Remove(m_timeId);
            }
        }

        public void UpdateHp(ClientSceneTeamMemberInfo info)
        {
            m_info = info;
            m_playerHpValue.text = ((int)info.CurrentHp).ToString() + "/" + ((int)info.MaxHp).ToString();
            m_playerHpSlider.value = (float)(info.CurrentHp / info.MaxHp);
        }

        void OnClick()
        {
            if (m_info.PlayerId == UserManager.Instance.CurPlayer.Uid)
            {//自己
                UIPageManager.Instance.OpenPage("Team/UITeamPage", "", true);
            }
            else
            {//他人
                // Other members open an option box, with their id and name passed as a query
                // string.
                UIPageManager.Instance.OpenPage("Team/UITeamMemberOptionBox", "playerId=" + m_info.PlayerId + "&playerName=" + m_info.PlayerName, true);
            }
        }

        void OnDestroy()
        {
            // This runs for every cell, including rows that never added the callback.
            TeamManager.Instance.RemoveMyHpChangeCallback(OnMyHpChanged);
            TimerFactory.GetInstance().Remove(m_timeId);
        }
    }
}
