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
   

		
			// Unlike the scene drop handler, this line does not check m_battleView or
			// m_BattleEffectManager for null first.
			SceneManager.Instance.m_battleView.m_BattleEffectManager.SceneBossDropShow(recInfo);

         
            return 0;
        }

    }
}
