/*
 * Casts the packet to SCFindSceneTeam, passes it to TeamManager.Instance.OnFindTeamRecv, and then
 * returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCFindSceneTeamHandler : Ipacket
	{
        
	    #region

        public SCFindSceneTeamHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
            SCFindSceneTeam ippacket = ipacket as SCFindSceneTeam;
            TeamManager.Instance.OnFindTeamRecv(ippacket);
			return base.Execute(ipacket);
		}
	}
}
