/*
 * On any such notice, asks the scene manager to leave the MMO scene for QieCuo, then returns the
 * base Execute result.
 */
namespace CysaVel.PB {
	public class  SCNotifyQiecuoSceneHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCNotifyQiecuoScene p = ipacket as SCNotifyQiecuoScene;
			SceneManager.Instance.RequestLeaveMmoSceneToQieCuo();
			return base.Execute (ipacket);
		}
	}
}
