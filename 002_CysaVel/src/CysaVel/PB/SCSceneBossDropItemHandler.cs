using System;   

namespace CysaVel.PB
{   
    public class SCSceneBossDropItemHandler : Ipacket
    {
        public SCSceneBossDropItemHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCSceneBossDropItem recInfo = ipacket as SCSceneBossDropItem;
   

		
			// Like the scene drop handler, this checks m_battleView and
			// m_BattleEffectManager for null first.
			if (SceneManager.Instance.m_battleView != null && SceneManager.Instance.m_battleView.m_BattleEffectManager != null)
				SceneManager.Instance.m_battleView.m_BattleEffectManager.SceneBossDropShow(recInfo);

         
            return 0;
        }

    }
}
