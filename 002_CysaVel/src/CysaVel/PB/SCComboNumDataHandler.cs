/*
 * Reads comboNum from an SCComboNumData packet, raises a SceneEvt_UI_Combo event carrying it
 * through SceneEventManager.SendEvent, and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCComboNumDataHandler : Ipacket
	{
        
	    #region

        public SCComboNumDataHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCComboNumData e = ipacket as SCComboNumData;
			SceneEventManager.SendEvent(new SceneEvt_UI_Combo(e.comboNum));
			return base.Execute(ipacket);
		}
	}
}
