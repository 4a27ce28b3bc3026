/*
 * Forwards the skill-operation failure packet to the scene network receiver and returns 0 without
 * calling the base Execute.
 */
namespace CysaVel.PB {
	public class  SCPlayerSkillOperateFailHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCPlayerSkillOperateFail(ipacket as SCPlayerSkillOperateFail);
			return 0;
		}
	}
}
