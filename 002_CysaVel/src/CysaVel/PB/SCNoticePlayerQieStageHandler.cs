/*
 * Applies a QieCuo stage notice: when IsHaveRed is set it stores the flag on QieCuoDataManager,
 * fires a red-point scene event and, if downTime is positive, records the inviter and registers
 * the down timer; then any message other than string.Empty is shown in a popup, and the base
 * result is returned.
 */
using CysaVel.UI;
namespace CysaVel.PB {
	public class  SCNoticePlayerQieStageHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SCNoticePlayerQieStage notify = ipacket as SCNoticePlayerQieStage;

			if (notify.IsHaveRed)
			{
				// 说明是邀请切磋情况下的消息
				QieCuoDataManager.Instance.IsHaveRed = notify.IsHaveRed;
				SceneEventManager.SendEvent(new SceneEvent_QieCuo_RedPoint());

				// 有下线时间，说明是邀请切磋要进行下线时间记录了
				if (notify.downTime > 0)
				{
					// A downTime of 0 or less skips this block, leaving any earlier inviter,
					// DownTime and timer as they were; both fields are set before
					// RegisterDonwTimer is called.
					QieCuoDataManager.Instance.InvitFromPlayerId = notify.fromPlayerId;
					QieCuoDataManager.Instance.DownTime = notify.downTime;
					QieCuoDataManager.Instance.RegisterDonwTimer();
				}
				
			}

			// 显示提示
			if (notify.QieStageMsg != string.Empty)
			{
				// This check does not depend on IsHaveRed, so a notice without the red flag still
				// shows its text.
				CysaVel.UI.BoxManager.intance.CreatPopMsgBox(notify.QieStageMsg);
			}

			return base.Execute (ipacket);
		}
	}
}
