/*
 * Casts the packet to SCCheckKingsScene, passes it to
 * KingCallManager.Instance.RecvCheckKingsScene, and returns the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCCheckKingsSceneHandler : Ipacket
	{
        
	    #region

        public SCCheckKingsSceneHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCCheckKingsScene e = ipacket as SCCheckKingsScene;
			KingCallManager.Instance.RecvCheckKingsScene(e);

			return base.Execute(ipacket);
		}
	}
}
