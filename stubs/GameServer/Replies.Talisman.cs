// The game server's stand-in, its talisman part: the material that unlocks a hero's talisman slot (one
// fodder, goods 30101, which the role holds five of); the one talisman that can be compounded (the Iron Bell,
// goods 30203, from two bridles and 100 gold), and the compounded talisman added to the role's talismans; a
// reset's new attribute (Attack 12), kept beside the old ones. It computes no game rules.
using CysaVel.PB;

public partial class Replies
{
    void FeatureTalisman(object request, object reply)
    {
        if (reply is SCGetPlayerOtherGrowInfo)
        {
            ((SCGetPlayerOtherGrowInfo)reply).unlockItemList.Add(new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30101, number = 1 });
            // Whether a rebuild's, replace's or reset's waiting result is better than what stands: none waits.
            foreach (TalismanInfo t in ((SCGetPlayerOtherGrowInfo)reply).TalismanList)
                while (t.isNB.Count < 3) t.isNB.Add(false);
        }
        else if (reply is SCGetComposeList)
        {
            ComposeInfo bell = new ComposeInfo { talismanId = 3, goodsId = 30203, durability = 100, level = 1, composeDesc = "Iron Bell" };
            bell.compoundMaterial = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30102, number = 2 };
            bell.compoundCost = new SelectedItem { classId = (int)DictClassEnum.Player, objId = 1, number = 100 };
            ((SCGetComposeList)reply).composeInfos.Add(bell);
        }
        else if (request is CSComposeTalisman && m_current != null)
        {
            Grow grow = GrowOf(m_current);
            long id = 1;
            foreach (TalismanInfo t in grow.Talismans) if (t.talismanId >= id) id = t.talismanId + 1;
            TalismanInfo made = new TalismanInfo { talismanId = id, name = "Iron Bell", goodsId = 30203, quality = 2, durability = 100, durabilityMax = 100, score = 90, isNB = { false, false, false } };
            grow.Talismans.Add(made);
            ((SCComposeTalisman)reply).talismanInfo = made;
        }
        else if (request is CSResetTalismanFixedAndRandomAttr && m_current != null)
        {
            // The reset's new attribute waits beside the old ones until it is saved.
            TalismanInfo reset = GrowOf(m_current).Talismans.Find(t => t.talismanId == ((CSResetTalismanFixedAndRandomAttr)request).talismanId);
            if (reset == null) return;
            reset.toRandomAttrResetList.Clear();
            reset.toRandomAttrResetList.Add(new TalismanAttrValue { attrId = 1, attrName = "Attack", attrValueType = "a", attrValue = 12, minAttrValue = 5, maxAttrValue = 20 });
            reset.toResetPower = reset.score + 12;
            ((SCResetTalismanFixedAndRandomAttr)reply).talismanInfo = reset;
        }
    }
}
