/*
 * Fills a system chat row, replaces its text with gain content when flagged, and grows the
 * container when the text takes more height.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIChatItemSystem : MonoBehaviour
    {
        public UIWidget m_container;
        public UILabel m_chatType;
        public UILabel m_chatContent;
        public void SetChatItem(int type, ChatMsgInfo info)
        {
            int oldContentHeight = m_chatContent.height;

            m_chatContent.text = info.ChatContent;
            m_chatType.text = ChatManager.Instance.GetChatTypeColor((ChatType)type) + ChatManager.Instance.GetChatTypeWord((ChatType)type) + "[-]";

            if (info.IsGainShow)
            {
                m_chatContent.text = info.GetGainContent();
            }

            // Only growth is applied: content going from 24 to 48 high adds 24 to the container,
            // and shorter text never shrinks it.
            if (m_chatContent.height > oldContentHeight)
            {
                m_container.height += (m_chatContent.height - oldContentHeight);
            }
        }
    }
}
