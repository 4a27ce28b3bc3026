/*
 * Passes when EquipManager says the equip given by "heroId" and "equipId" can be broken.
 */
namespace CysaVel
{
    public class GuideEquipCanBreak : GuideExeCondition
    {
        public GuideEquipCanBreak()
        { }

        public override bool CheckCondition()
        {
            int heroId = int.Parse(vals["heroId"]);
            int equipId = int.Parse(vals["equipId"]);
            return EquipManager.Instance.IsCanBreakEquip(heroId, equipId);
           
        }
    }
}
