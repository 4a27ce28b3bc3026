/*
 * Chooses how to exit QieCuo: a server-sent packet asks the scene manager to return to the MMO
 * scene, and any other packet runs the plain scene-leave routine; the base result is returned in
 * both cases.
 */
namespace CysaVel.PB {
	public class  SCLeaveQiecuoSceneHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCLeaveQiecuoScene p = ipacket as SCLeaveQiecuoScene;
			if (p.isServerSend)
			{
				SceneManager.Instance.RequestBackToMmoSceneFromQieCuo(true);
			}
			else
			{
				SceneManager.Instance.OnSCLeaveScene();
			}

			return base.Execute (ipacket);
		}
	}
}
