/*
 * Hands the packet's teams to MMOTeamDieManager, then scans that manager's team list and makes the
 * first hero not flagged dead the player's MMO captain, before returning the base Execute result.
 */
namespace CysaVel.PB {
	public class  SCGetMMOTeamDieInfoHandler: Ipacket  {				
	
		public override uint Execute(object ipacket)
		{
			SCGetMMOTeamDieInfo p = ipacket as SCGetMMOTeamDieInfo;
			MMOTeamDieManager.Instance.UpdateTeamInfo(p.teams);
			// The list order decides the captain, and if every entry is flagged dead the captain
			// is left unchanged.
			foreach (TeamHeroInfo item in MMOTeamDieManager.Instance.TeamInfo) 
			{
				if (!item.isDie)
				{
					UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId(item.heroid);
					break;
				}
			}
			return base.Execute (ipacket);
		}
	}
}
