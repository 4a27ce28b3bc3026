/*
 * Handles a scene-leave reply: a nonzero leaveResult shows the error text in a popup, releases
 * YeWaiBossManager's boss and returns that code, while a zero result may first flag a
 * dungeon-battle return and then runs the scene-leave routine.
 */
using CysaVel.UI;
using CysaVel;
namespace CysaVel.PB {
	public class  SCLeaveSceneHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCLeaveScene p = ipacket as SCLeaveScene;

			int errCode = p.leaveResult;
			// The int is cast to uint on return, so for example -1 comes back as 4294967295, and
			// OnSCLeaveScene is never reached on this path.
			if(errCode != 0 )
			{
				CysaVel.UI.BoxManager.intance.CreatPopMsgBox(p.errorMsg);
				YeWaiBossManager.Instance.ReleaseYewaiBoss();
				return (uint)errCode;
			}

			// Both conditions must hold, so a leave for a fight entered any other way sets no back
			// data; it is set before OnSCLeaveScene runs.
			if (SceneManager.Instance.leaveReason == CSLeaveScene.LeaveReason.FUBEN_FIGHT && SceneManager.Instance.isFubenEnter)
			{
				CysaVel.UI.UIPageNeedOpenManager.Instance.SetFubenBattleBackData(true, CysaVel.UI.UIPageNeedOpenManager.BattleBackType.NONE);
			}

			SceneManager.Instance.OnSCLeaveScene();

			return 0;
		}
	}
}
