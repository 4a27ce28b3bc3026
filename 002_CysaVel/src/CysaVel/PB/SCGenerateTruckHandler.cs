/*
 * Handles an SCGenerateTruck packet: closes UI pages apart from the bottom one, sets the team
 * status to TeamStatus.Truck and pops a message box with the text LanguageManager returns for
 * ("Truck", "task"). Returns 0 without the base Execute.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCGenerateTruckHandler : Ipacket
	{
        
	    #region

        public SCGenerateTruckHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCGenerateTruck sCGenerateTruck = ipacket as SCGenerateTruck;
			UIPageManager.Instance.ClosePagesRetainBottom();
			TeamManager.Instance.CurTeamStatus = TeamStatus.Truck;
			BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck", "task"));
			return 0u;
		}
	}
}
