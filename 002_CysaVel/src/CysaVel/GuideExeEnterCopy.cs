/*
 * Passes while the room's copy id equals "copyId".
 */
namespace CysaVel
{
	public class GuideExeEnterCopy : GuideExeCondition
	{
		public GuideExeEnterCopy ()
		{}
		public override bool CheckCondition ()
		{
			if(SceneManager.Instance.m_roomData.copyId == int.Parse(vals["copyId"]))
			{
				return true;
			}
			return false;
		}
	}
}
