/*
 * Casts the packet to SCChatSend and hands it to ChatManager.Instance.OnSendChatSpeak, then
 * returns the result of the base Execute.
 */
namespace CysaVel.PB
{
    public class SCChatSendHandler : Ipacket
	{
        
	    #region

        public SCChatSendHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCChatSend e = ipacket as SCChatSend;
            ChatManager.Instance.OnSendChatSpeak(e);
			return base.Execute(ipacket);
		}
	}
}
