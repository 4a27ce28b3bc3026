/*
 * Handles an SCEnterCountryWar reply: updates GuoZhanMgr's skill info from
 * sceneInfo.guanYuanSkillInfo and sets IsOpenGuozhanSkill, then runs SceneManager's scene-entry
 * step, passes sceneInfo to the network receive manager and the whole packet to the battle view's
 * battle-type interface. Returns 0.
 */
namespace CysaVel.PB
{
    public class SCEnterCountryWarHandler : Ipacket
	{
        
	    #region

        public SCEnterCountryWarHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
            SCEnterCountryWar ippacket = ipacket as SCEnterCountryWar;
			GuoZhanMgr.Inst.UpDateGuozhanSkillInfo(ippacket.sceneInfo.guanYuanSkillInfo);
			GuoZhanMgr.Inst.IsOpenGuozhanSkill = ippacket.isOpenCountryWarSkill;
			SceneManager.Instance.OnScEnterScene();
			SceneManager.Instance.m_netReceiveManger.OnSCEnterCountryWar(ippacket.sceneInfo);
			SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(ippacket);
			return 0u;
		}
	}
}
