/*
 * Forwards the SCApplySceneTeamRequst packet to TeamManager.OnRecvJoinRequest, then returns the
 * base Execute result of 1.
 */
namespace CysaVel.PB
{
    public class SCApplySceneTeamRequstHandler : Ipacket
    {
        // Methods
        public SCApplySceneTeamRequstHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCApplySceneTeamRequst request = ipacket as SCApplySceneTeamRequst;
            TeamManager.Instance.OnRecvJoinRequest(request);
            return base.Execute(ipacket);
        }
    }
}
