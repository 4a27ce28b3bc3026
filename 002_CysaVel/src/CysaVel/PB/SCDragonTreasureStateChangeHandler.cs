/*
 * Forwards the packet, cast to SCDragonTreasureStateChange, to the scene's network receive manager
 * and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasureStateChangeHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasureStateChangeHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCDragonTreasureStateChange(ipacket as SCDragonTreasureStateChange);
			return base.Execute(ipacket);
		}
	}
}
