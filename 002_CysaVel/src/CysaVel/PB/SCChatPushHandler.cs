/*
 * Passes each pushed SCChatPush packet to ChatManager.OnChatPush, then returns the base Execute
 * result of 1.
 */
namespace CysaVel.PB
{
    public class SCChatPushHandler : Ipacket
    {
        // Methods
        public SCChatPushHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCChatPush push = ipacket as SCChatPush;
            ChatManager.Instance.OnChatPush(push);
            return base.Execute(ipacket);
        }
    }
}
