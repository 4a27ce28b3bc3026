/*
 * Handles an SCDamageFinish packet: the team status goes back to TeamStatus.Wait whatever the
 * outcome, then a success creates the effect through DamageManager while a failure shows the
 * packet's failInfo in a pop-up message box. Returns 0 without the base Execute.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCDamageFinishHandler : Ipacket
	{
        
	    #region

        public SCDamageFinishHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCDamageFinish sCDamageFinish = ipacket as SCDamageFinish;
			TeamManager.Instance.CurTeamStatus = TeamStatus.Wait;
			if (sCDamageFinish.success)
			{
				DamageManager.Instance.CreateEffect();
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(sCDamageFinish.failInfo);
			}
			return 0u;
		}
	}
}
