/*
 * Passes the uncast packet to MainSocketController's login receiver and returns 0.
 */
namespace CysaVel.PB {
	public class  SCLoginTcpHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			MainSocketController.Instance.RecieveLoginTcp(ipacket);
			return 0;
		}
	}
}
