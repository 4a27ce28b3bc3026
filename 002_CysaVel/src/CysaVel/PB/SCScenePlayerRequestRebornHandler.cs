/*
 * Handles a safe revive. It forwards the packet's sceneData to the net receive manager, then
 * closes the revive page that matches the battle type: WordBossRebornPage for world boss,
 * UIMmoHeroDiePage for everything else. Finally it switches the hero if MMO team revive is
 * allowed.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCScenePlayerRequestRebornHandler : Ipacket
    {
        public SCScenePlayerRequestRebornHandler()
        {
        }



	public override uint Execute(System.Object ipacket)
	{

		SceneManager.Instance.m_netReceiveManger.OnSCPlayerSafeReborn((ipacket as SCScenePlayerRequestReborn).sceneData);
		//检测复活界面是否需要关闭
		if (SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
		{
			//世界boss的回城复活界面关闭
			CysaVel.UI.WordBossRebornPage page = CysaVel.UI.UIPageManager.Instance.GetPage<CysaVel.UI.WordBossRebornPage>();
			// Pages are looked up by type, and a page that is not currently found is simply
			// skipped.
			if (null != page)
			{
				page.ClosePagesRetainBottom();
			}
		}
		else
		{
			//关闭复活界面
			CysaVel.UI.UIMmoHeroDiePage page = CysaVel.UI.UIPageManager.Instance.GetPage<CysaVel.UI.UIMmoHeroDiePage>();
			if (null != page)
			{
				page.ClosePagesRetainBottom();
			}
		}

		//MMO组队死亡复活
        if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn == true)
        {
            SceneManager.Instance.m_battleView.SetRebornChangeHero();
        }

		return 0;
	}

    }
}
