/*
 * Tests whether a given dialog episode is playing. With "playing" true, it passes only when the
 * current episode has that id and is playing. With false, it passes unless that exact episode is
 * playing. Boolean.Parse accepts "true" or "false" in any letter case.
 */
using System;

namespace CysaVel
{
	public class GuideExeDialogPlayingCondition : GuideExeCondition
	{
		public GuideExeDialogPlayingCondition ()
		{}
		public override bool CheckCondition ()
		{
			int id = int.Parse(vals["dialogId"]);
			bool playing = Boolean.Parse(vals["playing"]);
			Dialog dialog = DialogManager.Instance.m_curEpisode;
			if(playing)
			{
				if (dialog == null)
				{
					return false;
				}
				if (dialog.m_epId != id)
				{
					return false;
				}
				return dialog.m_playing;
			}
			else
			{
				if(dialog == null)
				{
					return true;	
				}
				if (dialog.m_epId != id)
				{
					return true;
				}
				return !dialog.m_playing;
			}
		}
	}
}
