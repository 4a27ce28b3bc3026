namespace CysaVel
{
	/// <summary>
	/// Passes when EquipManager reports that the hero's equip can star up.
	/// </summary>
	public class GuideExeEquipStarUpCondition : GuideExeCondition
	{
		public GuideExeEquipStarUpCondition()
		{}
		public override bool CheckCondition ()
		{
			int heroId = int.Parse(vals["heroId"]);
			int equipId = int.Parse(vals["equipId"]);
			return EquipManager.Instance.IsEquipCanStarUp(heroId, equipId);
		}
	}
}
