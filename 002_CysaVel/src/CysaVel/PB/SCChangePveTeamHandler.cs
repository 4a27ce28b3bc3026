/*
 * Stores the packet's pveTeam as the current player's fuben team and also hands it to
 * MMOTeamDieManager.UpdateTeamInfo. The result is the base value of 1.
 */
namespace CysaVel.PB
{
    public class SCChangePveTeamHandler : Ipacket
    {
        // Methods
        public SCChangePveTeamHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCChangePveTeam team = ipacket as SCChangePveTeam;
            UserManager.Instance.CurPlayer.UpdateFubenTeam(team.pveTeam);
            MMOTeamDieManager.Instance.UpdateTeamInfo(team.pveTeam);
            return base.Execute(ipacket);
        }
    }
}
