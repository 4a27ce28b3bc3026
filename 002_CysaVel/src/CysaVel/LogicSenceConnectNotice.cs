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
           
            sendPacket.reasonProtoId = sendProtoID;
            MainSocketController.Instance.Send(40021, sendPacket);
        }

        //发送  刷新角色信息消息
        public static void SendRefreshScenePlayerDataByType(int sendProtoID)
        {
            CSRefreshScenePlayerDataByType sendPacket = new CSRefreshScenePlayerDataByType();

            sendPacket.reasonProtoId = sendProtoID;
 
            MainSocketController.Instance.Send(70760, sendPacket);
        }

        //检查是否要发送 刷新角色消息的
        public static bool IsNeedSendMsg(ReceivedPacket recivedPacket)
        {
            switch (recivedPacket.sendPackt.nOpCode)
            {
                case 51501:
                case 51503:
                case 51505:
                case 51507:
                case 51509:
                case 51511:
                case 51513:

                case 50301:
                case 50303:
                case 50305:
                case 50307:
                case 50309:
                case 50501:
                case 50503:
                case 50507:
                case 50509:
                case 50844:
                case 50846:
                case 51301:
                case 51303:
                case 53001:
                case 53003:

                case 51001:
                case 51007:
                case 52101:
                case 52121:
                case 70303:
                case 70502:
                case 65001:

                return true;

                default:
                    return false;
            }
        }
    }
}
