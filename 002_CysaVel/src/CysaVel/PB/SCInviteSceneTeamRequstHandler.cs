/*
 * Passes the scene-team invite request to TeamManager's receive hook, then returns the base
 * Execute result.
 */
namespace CysaVel.PB {
	public class  SCInviteSceneTeamRequstHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCInviteSceneTeamRequst req = ipacket as SCInviteSceneTeamRequst;
			TeamManager.Instance.OnInviteRequestRecv(req);
			return base.Execute(ipacket);
		}
	}
}
