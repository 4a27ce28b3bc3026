/*
 * Stores the scene type and line id of an SCCheckEnterDragonTreasureScene reply in static fields,
 * copies the scene type into DragonTreasureManager.Instance.SceneId, and returns the base Execute
 * result.
 */
namespace CysaVel.PB
{
    public class SCCheckEnterDragonTreasureSceneHandler : Ipacket
	{
		/// <summary>
		/// Shared by every instance; Execute never assigns it, so it keeps FROM_LOGIN unless some
		/// other code assigns it.
		/// </summary>
		public static SCCheckEnterDragonTreasureSceneHandler.CheckEnterType m_checkEnterType = SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_LOGIN;

		public static int m_sceneType = 0;

		public static int m_lineId = 0;

        
	    #region

        public SCCheckEnterDragonTreasureSceneHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCCheckEnterDragonTreasureScene sCCheckEnterDragonTreasureScene = ipacket as SCCheckEnterDragonTreasureScene;
			// Each reply overwrites both statics, so within this handler they hold the values of
			// the last reply handled.
			SCCheckEnterDragonTreasureSceneHandler.m_sceneType = sCCheckEnterDragonTreasureScene.sceneType;
			SCCheckEnterDragonTreasureSceneHandler.m_lineId = sCCheckEnterDragonTreasureScene.lineId;
			DragonTreasureManager.Instance.SceneId = sCCheckEnterDragonTreasureScene.sceneType;
			
            return base.Execute(ipacket);
		}
        
		public enum CheckEnterType
		{
			FROM_LOGIN,
			FROM_MMO,
			FROM_DRAGON_TREASURE,
			FROM_RECONNECT
		}
	}
}
