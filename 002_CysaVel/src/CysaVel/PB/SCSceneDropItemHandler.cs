/*
 * Shows a scene item drop through the battle effect manager, but only when both the battle view
 * and its effect manager exist. Otherwise the message is skipped, and 0 is returned either way.
 */
using System;

namespace CysaVel.PB
{   
    public class SCSceneDropItemHandler : Ipacket
    {
        public SCSceneDropItemHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCSceneDropItem recInfo = ipacket as SCSceneDropItem;

            if (SceneManager.Instance.m_battleView != null && SceneManager.Instance.m_battleView.m_BattleEffectManager != null)
            {
                SceneManager.Instance.m_battleView.m_BattleEffectManager.SceneDropShow(recInfo);
            }

            return 0;
        }

    }
}
