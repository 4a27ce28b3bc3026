/*
 * Shared success code and two helpers that report a failed request to the LogicDelegate stored in
 * a NetCustom, always with a null result. The packet overload passes the server's ErrorMessage
 * code when there is one and -1 otherwise, and the other overload always passes -1.
 */
namespace CysaVel
{
    public class LogicCommon
    {
        // The errorCode a LogicDelegate gets when the request succeeded; callers test it against 0.
        public const int SUCCESS = 0;
        /// <summary>
        /// Same value as SUCCESS under a second name.
        /// </summary>
        public const int SUCCESS_CODE = SUCCESS;

        /// <summary>
        /// netCustom must not be null here, because only the other overload checks it. Nothing is
        /// called when there is no delegate.
        /// </summary>
        public static void HandleNetError(ReceivedPacket receiveData, NetCustom netCustom)
        {
            if (netCustom.customDelegate == null)
            {
                return;
            }
            PB.ErrorMessage errMsg = (PB.ErrorMessage)receiveData.GetPacketBody(PB.OpDefine.ErrorMessage);
            if (errMsg != null)
            {
                (netCustom.customDelegate as LogicDelegate)(errMsg.code, null, netCustom.customObj);
            }
            else
            {
                (netCustom.customDelegate as LogicDelegate)(-1, null, netCustom.customObj);
            }
        }

        /// <summary>
        /// Used when there is no packet to read an error from. A null NetCustom or a null delegate
        /// makes it a no-op.
        /// </summary>
        public static void HandleNetError(NetCustom netCustom)
        {
            if (netCustom == null)
            {
                return;
            }
            if (netCustom.customDelegate == null)
            {
                return;
            }
            (netCustom.customDelegate as LogicDelegate)(-1, null, netCustom.customObj);
        }
    }
}
