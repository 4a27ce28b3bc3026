/*
 * Watches received packets and, when one answers a request whose op code is in a fixed list of
 * ride, equipment, hero, title, country and similar operations, sends a request to refresh scene
 * player data. HandleReceivedPacket asks IsNeedSendMsg about the op code of the request that the
 * packet belongs to. It then sends a refresh carrying that op code as the reason. Both send
 * methods go through the shared MainSocketController instance.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 逻辑连接 监测消息
    /// </summary>
    public class LogicSenceConnectNotice
    {
       
        //接收消息判断
       public static bool HandleReceivedPacket(ReceivedPacket recivedPacket)
        {
            // Returns true only when a refresh was sent, which tells the caller whether this
            // packet triggered one.
            if (IsNeedSendMsg(recivedPacket))
            {
                SendRefreshScenePlayerDataMsg(recivedPacket.sendPackt.nOpCode);

                return true;
            }
            return false;
        }

        //发送  刷新角色信息消息
        public static void SendRefreshScenePlayerDataMsg(int sendProtoID = -1)
        {
            CSRefreshScenePlayerData sendPacket = new CSRefreshScenePlayerData();
           
            // reasonProtoId records which request caused the refresh. When no op code is supplied,
            // the default -1 is sent.
            sendPacket.reasonProtoId = sendProtoID;
            MainSocketController.Instance.Send(OpDefine.CSRefreshScenePlayerData, sendPacket);
        }

        //发送  刷新角色信息消息
        public static void SendRefreshScenePlayerDataByType(int sendProtoID)
        {
            // Same as SendRefreshScenePlayerDataMsg but builds the ByType message and sends it
            // under its own op code, and the reason op code is required.
            CSRefreshScenePlayerDataByType sendPacket = new CSRefreshScenePlayerDataByType();

            sendPacket.reasonProtoId = sendProtoID;
 
            MainSocketController.Instance.Send(OpDefine.CSRefreshScenePlayerDataByType, sendPacket);
        }

        //检查是否要发送 刷新角色消息的
        public static bool IsNeedSendMsg(ReceivedPacket recivedPacket)
        {
            // Matches on the op code of the request that was sent, not of the reply. Adding a case
            // here makes that request trigger a refresh, and any op code not listed returns false.
            switch (recivedPacket.sendPackt.nOpCode)
            {
                case OpDefine.CSRideLevelUp:
                case OpDefine.CSRideQualityUp:
                case OpDefine.CSRideSkillLevelUp:
                case OpDefine.CSRideSkillsReset:
                case OpDefine.CSRideUseCustume:
                case OpDefine.CSRideChangeUseCustumeShowState:
                case OpDefine.CSRideUseState:

                case OpDefine.CSEquipLevelUp:
                case OpDefine.CSEquipBatchLevelUp:
                case OpDefine.CSEquipBreak:
                case OpDefine.CSEquipStarUp:
                case OpDefine.CSEquipStarDown:
                case OpDefine.CSUpgradeHeroQuality:
                case OpDefine.CSUpgradeHeroStar:
                case OpDefine.CSUseExpGoodsToHeros:
                case OpDefine.CSGiveHeroExpGoodses:
                case OpDefine.CSUpdateTitle:
                case OpDefine.CSChangeShowTitle:
                case OpDefine.CSLevelUpXueUseGoods:
                case OpDefine.CSLevelUpXueUseRuby:
                case OpDefine.CSZhenYanUpLevel:
                case OpDefine.CSZhenFaReset:

                case OpDefine.CSHeroSkillUpLevel:
                case OpDefine.CSChangeHeroSkillPos:
                case OpDefine.CSChooseCountry:
                case OpDefine.CSChooseCountryBySystem:
                case OpDefine.CSResetHero:
                case OpDefine.CSPurposeTitle:
                case OpDefine.CSXinJuePromote:

                return true;

                default:
                    return false;
            }
        }
    }
}
