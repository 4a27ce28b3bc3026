namespace CysaVel
{
	/// <summary>
	/// Passes when EquipManager reports that the hero's equip can level up.
	/// </summary>
	public class GuideExeEquipLevelUpCondition : GuideExeCondition
	{
		public GuideExeEquipLevelUpCondition()
		{}
		public override bool CheckCondition ()
		{
			int heroId = int.Parse(vals["heroId"]);
			int equipId = int.Parse(vals["equipId"]);
			return EquipManager.Instance.isEquipCanLevelUp(heroId,equipId);
		}
	}
}
