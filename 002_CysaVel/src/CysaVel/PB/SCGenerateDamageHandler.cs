/*
 * Handles an SCGenerateDamage packet: closes UI pages apart from the bottom one, calls
 * DamageManager.GotoEnemycamp with the packet's damagePositionId, sets the team status to
 * TeamStatus.Damage and pops a message box with the text LanguageManager returns for ("Damage",
 * "task"). Returns 0.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCGenerateDamageHandler : Ipacket
	{
        
	    #region

        public SCGenerateDamageHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCGenerateDamage sCGenerateDamage = ipacket as SCGenerateDamage;
			UIPageManager.Instance.ClosePagesRetainBottom();
			DamageManager.Instance.GotoEnemycamp(sCGenerateDamage.damagePositionId);
			TeamManager.Instance.CurTeamStatus = TeamStatus.Damage;
			BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Damage", "task"));
			return 0u;
		}
	}
}
