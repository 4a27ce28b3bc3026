/*
 * Forwards the skill-interrupt packet to the scene network receiver and returns 0 without calling
 * the base Execute.
 */
namespace CysaVel.PB {
	public class  SCPlayerSkillInterruptHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCPlayerSkillInterrupt(ipacket as SCPlayerSkillInterrupt);
			return 0;
		}
	}
}
