/*
 * Passes the SCChatList packet to ChatManager.OnSendGetChatList, then returns the base Execute
 * result of 1.
 */
namespace CysaVel.PB
{
    public class SCChatListHandler : Ipacket
    {
        // Methods
        public SCChatListHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCChatList data = ipacket as SCChatList;
            ChatManager.Instance.OnSendGetChatList(data);
            return base.Execute(ipacket);
        }
    }
}
