/*
 * Requests champion reward data over HTTP and keeps the latest result. GetChampionRewardInfo packs
 * the caller's callback and data into a NetCustom and sends the request. The response handler
 * stores the rewards and calls the callback with code 0, or passes failures to
 * LogicCommon.HandleNetError.
 */
using System.Collections.Generic;

namespace CysaVel {
    public class ChampionsRuleInfo {

        /// <summary>
        /// Null until a successful response arrives; each later success replaces it with the new
        /// list.
        /// </summary>
        public List<PB.ChampionReward> rewards;

        public ChampionsRuleInfo() {

        }
        public void GetChampionRewardInfo(LogicDelegate callBack, object customData = null) {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpGetChampionRewardInfo(netCustom);
        }
        private void SendHttpGetChampionRewardInfo(NetCustom netCustom) {
            PB.CSGetChampionRewardInfo csMsg = new PB.CSGetChampionRewardInfo();
            // The NetCustom goes with the request as user data, so the response handler can get
            // the callback and data back.
            NetManager.Instance.SendHttp(PB.OpDefine.CSGetChampionRewardInfo, csMsg, OnSendHttpGetChampionRewardInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);

        }
        private void OnSendHttpGetChampionRewardInfo(ReceivedPacket receiveData, bool bSuccess) {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess) {
                PB.SCGetChampionRewardInfo msg = (PB.SCGetChampionRewardInfo)receiveData.GetPacketBody(PB.OpDefine.SCGetChampionRewardInfo);
                rewards = msg.rewards;
                // A null callback is allowed; the rewards are still stored.
                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)(0, rewards, netCustom.customObj);
            } else {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
    }
}
