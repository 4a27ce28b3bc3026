namespace CysaVel
{
	/// <summary>
	/// Always passes, so a step that uses it starts on its first check.
	/// </summary>
	public class GuideExeUnCondition : GuideExeCondition
	{
		public GuideExeUnCondition ()
		{}
		public override bool CheckCondition ()
		{
			return true;
		}
	}
}
