/*
 * Passes while the room's scene id equals "sceneId".
 */
namespace CysaVel
{
	public class GuideExeCurrentScene : GuideExeCondition
	{
		public GuideExeCurrentScene ()
		{}
		public override bool CheckCondition ()
		{
			if(SceneManager.Instance.m_roomData.sceneID == int.Parse(vals["sceneId"]))
			{
				return true;
			}
			return false;
		}
	}
}
