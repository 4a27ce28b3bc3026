/*
 * Passes when the player's level is at least "playerLevel", so 10 passes at levels 10, 11 and
 * above.
 */
namespace CysaVel
{
	public class GuideExePlayerLevelCondition : GuideExeCondition
	{
		public GuideExePlayerLevelCondition()
		{
			
		}
		
		public override bool CheckCondition ()
		{
			int id = int.Parse(vals["playerLevel"]);
			return UserManager.Instance.CurPlayer.Level >= id;
		}
	}
}
