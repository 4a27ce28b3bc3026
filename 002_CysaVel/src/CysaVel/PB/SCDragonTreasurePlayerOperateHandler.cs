/*
 * Forwards the packet, cast to SCDragonTreasurePlayerOperate, to the scene's network receive
 * manager and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCDragonTreasurePlayerOperateHandler : Ipacket
	{
        
	    #region

        public SCDragonTreasurePlayerOperateHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCDragonTreasurePlayerOperate(ipacket as SCDragonTreasurePlayerOperate);
			return base.Execute(ipacket);
		}
	}
}
