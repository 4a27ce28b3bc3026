/*
 * When the packet has the expected type and its leaveResult is 0, raises a scene event carrying
 * the departing player's id; it returns 0 on every path.
 */
namespace CysaVel.PB {
	public class  SCOtherLeaveTeamFubenHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCOtherLeaveTeamFuben ntf = ipacket as SCOtherLeaveTeamFuben;

			 // A failed as-cast gives null and a nonzero leaveResult fails the test, so neither
			 // case sends an event.
			 if (ntf != null && ntf.leaveResult == 0)
			{
				SceneEvent_TeamFuben_Other_Player_Leave evt = new SceneEvent_TeamFuben_Other_Player_Leave();
				evt.playerId = ntf.playerId;

				SceneEventManager.SendEvent(evt);
			}

			return 0;
		}
	}
}
