/*
 * Forwards the packet, cast to SCCountryWarPlayerOperate, to the scene's network receive manager
 * through OnSCScenePlayerOperate and returns 0 instead of the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCCountryWarPlayerOperateHandler : Ipacket
	{
        
	    #region

        public SCCountryWarPlayerOperateHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCScenePlayerOperate(ipacket as SCCountryWarPlayerOperate);
			return 0u;
		}
	}
}
