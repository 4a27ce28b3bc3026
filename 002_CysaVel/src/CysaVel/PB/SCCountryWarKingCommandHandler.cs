/*
 * Casts the packet to SCCountryWarKingCommand, hands it to GuoZhanMgr.Inst.RecvKingCommand, and
 * returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCCountryWarKingCommandHandler : Ipacket
	{
        
	    #region

        public SCCountryWarKingCommandHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCCountryWarKingCommand sCCountryWarKingCommand = ipacket as SCCountryWarKingCommand;
			GuoZhanMgr.Inst.RecvKingCommand(sCCountryWarKingCommand);
			return base.Execute(ipacket);
		}
	}
}
