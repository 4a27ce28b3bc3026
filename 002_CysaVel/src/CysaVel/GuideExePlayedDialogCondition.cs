/*
 * Passes once "dialogId" is among the dialogs DialogManager has recorded as played.
 */
namespace CysaVel
{
	public class GuideExePlayedDialogCondition : GuideExeCondition
	{
		public GuideExePlayedDialogCondition ()
		{}
		public override bool CheckCondition ()
		{
			int id = int.Parse(vals["dialogId"]);
			return DialogManager.Instance.m_playedDialogs.Contains(id);
		}
	}
}
