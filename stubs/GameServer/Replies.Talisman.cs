// The game server's stand-in, its talisman part: the material that unlocks a hero's talisman slot (one
// fodder, goods 30101, which the role holds five of); the one talisman that can be compounded (the Iron Bell,
// goods 30203, from two bridles and 100 gold), and the compounded talisman added to the role's talismans; a
// reset's, rebuild's or replacement's new attribute (Attack 12, Defense 30, Health 80), kept beside the old
// ones until it is saved (an automatic reset's round: the reset's attribute, OK when it is one of the targets
// asked), and a reset's, rebuild's and replacement's material (one bridle); an advance to the next level that the
// talisman's record names. It computes no game rules.
using CysaVel.PB;

public partial class Replies
{
    void FeatureTalisman(object request, object reply)
    {
        try { TalismanReply(request, reply); }
        finally
        {
            // Logged here, once this part has filled the reply (the ride part runs first).
            if (request.GetType().Name.Contains("Talisman")) Program.Log("grow: " + request.GetType().Name + " " + Said(request) + " -> " + Said(reply));
        }
    }

    void TalismanReply(object request, object reply)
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
            // The compounded talisman is of the compound's level (1), so it can advance: to level 2, for 200 gold.
            TalismanInfo made = new TalismanInfo { talismanId = id, name = "Iron Bell", goodsId = 30203, quality = 2, level = 1, durability = 100, durabilityMax = 100, score = 90, isNB = { false, false, false }, resetMaterial = ResetMaterial(), reBuildMaterial = ResetMaterial(), replaceMaterial = ResetMaterial() };
            made.nextAdvanceAttr = new NextAdvanceAttr { level = 2, score = 110, nextAdvanceAttr = new TalismanAttrValue { attrId = 1, attrName = "Attack", attrValueType = "a", attrValue = 20, minAttrValue = 20, maxAttrValue = 20 } };
            made.advanceCost = new SelectedItem { classId = (int)DictClassEnum.Player, objId = 1, number = 200 };
            grow.Talismans.Add(made);
            ((SCComposeTalisman)reply).talismanInfo = made;
        }
        else if (request is CSResetTalismanFixedAndRandomAttr && m_current != null)
        {
            // The reset's new attribute waits beside the old ones until it is saved.
            TalismanInfo reset = TalismanOf(((CSResetTalismanFixedAndRandomAttr)request).talismanId);
            if (reset == null) return;
            reset.toRandomAttrResetList.Clear();
            reset.toRandomAttrResetList.Add(new TalismanAttrValue { attrId = 1, attrName = "Attack", attrValueType = "a", attrValue = 12, minAttrValue = 5, maxAttrValue = 20 });
            reset.toResetPower = reset.score + 12;
            ((SCResetTalismanFixedAndRandomAttr)reply).talismanInfo = reset;
        }
        else if (request is CSAutoResetTalismanFixedAndRandomAttr && m_current != null)
        {
            // An automatic reset's round: the reset's new attribute waits, and the round is OK when that attribute is
            // one of the targets the role chose (talisman_attr_reset_target.txt's attribute ids).
            CSAutoResetTalismanFixedAndRandomAttr q = (CSAutoResetTalismanFixedAndRandomAttr)request;
            TalismanInfo reset = TalismanOf(q.talismanId);
            if (reset == null) return;
            TalismanAttrValue attr = new TalismanAttrValue { attrId = 1, attrName = "Attack", attrValueType = "a", attrValue = 12, minAttrValue = 5, maxAttrValue = 20 };
            reset.toRandomAttrResetList.Clear();
            reset.toRandomAttrResetList.Add(attr);
            reset.toResetPower = reset.score + 12;
            ((SCAutoResetTalismanFixedAndRandomAttr)reply).talismanInfo = reset;
            ((SCAutoResetTalismanFixedAndRandomAttr)reply).isOK = q.targetOfResetAttrList.Exists(t => t.attrId == attr.attrId);
        }
        else if (request is CSLevelupTalisman && m_current != null)
        {
            // The talisman is at its next level, with the attribute that level adds; the talismans it took are gone.
            CSLevelupTalisman q = (CSLevelupTalisman)request;
            TalismanInfo advanced = TalismanOf(q.talismanId);
            if (advanced == null) return;
            GrowOf(m_current).Talismans.RemoveAll(t => q.talismanIds.Contains(t.talismanId));
            advanced.level++;
            if (advanced.nextAdvanceAttr != null)
            {
                advanced.advancedAttr.Add(advanced.nextAdvanceAttr.nextAdvanceAttr);
                advanced.score = advanced.nextAdvanceAttr.score;
                advanced.nextAdvanceAttr = null;
                advanced.advanceCost = null;
            }
            ((SCLevelupTalisman)reply).talismanInfo = advanced;
        }
        else if (request is CSResetTalismanBasicAttr && m_current != null)
        {
            // A rebuild's new basic attribute waits until it is saved.
            TalismanInfo rebuilt = TalismanOf(((CSResetTalismanBasicAttr)request).talismanId);
            if (rebuilt == null) return;
            rebuilt.toBasicAttrResetList.Clear();
            rebuilt.toBasicAttrResetList.Add(new TalismanAttrValue { attrId = 2, attrName = "Defense", attrValueType = "a", attrValue = 30, minAttrValue = 10, maxAttrValue = 50 });
            rebuilt.toBasicAttrResetScore = 30;
            ((SCResetTalismanBasicAttr)reply).talismanInfo = rebuilt;
        }
        else if (request is CSReplaceTalismanFixedAndRandomAttr && m_current != null)
        {
            // A replacement's attribute waits until it is saved.
            TalismanInfo replaced = TalismanOf(((CSReplaceTalismanFixedAndRandomAttr)request).talismanId);
            if (replaced == null) return;
            replaced.toRandomAttrReplaceList.Clear();
            replaced.toRandomAttrReplaceList.Add(new TalismanAttrValue { attrId = 3, attrName = "Health", attrValueType = "a", attrValue = 80, minAttrValue = 40, maxAttrValue = 120 });
            replaced.toReplacePower = 80;
            ((SCReplaceTalismanFixedAndRandomAttr)reply).talismanInfo = replaced;
        }
        else if (m_current != null && (request is CSSaveTalismanFixedAndRandomAttrResetResult || request is CSSaveTalismanBasicAttrResetResult || request is CSSaveTalismanFixedAndRandomAttrReplaceResult))
        {
            // Saving keeps what waits in place of what stood.
            TalismanInfo saved = TalismanOf((long)request.GetType().GetProperty("talismanId").GetValue(request, null));
            if (saved == null) return;
            Keep(saved.toRandomAttrResetList, saved.randomAttrList);
            Keep(saved.toFixedAttrResetList, saved.fixedAttrList);
            Keep(saved.toBasicAttrResetList, saved.basicAttrList);
            Keep(saved.toRandomAttrReplaceList, saved.randomAttrList);
            Keep(saved.toFixedAttrReplaceList, saved.fixedAttrList);
            if (request is CSSaveTalismanFixedAndRandomAttrResetResult) saved.fromResetPower = saved.toResetPower;
            if (request is CSSaveTalismanBasicAttrResetResult) saved.basicPower = saved.toBasicAttrResetScore;
            if (request is CSSaveTalismanFixedAndRandomAttrReplaceResult) saved.fromReplacePower = saved.toReplacePower;
            reply.GetType().GetProperty("talismanInfo").SetValue(reply, saved, null);
        }
    }

    // The material each talisman's reset, rebuild and replacement show beside their cost: one bridle (goods 30102).
    static SelectedItem ResetMaterial()
    {
        return new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30102, number = 1 };
    }

    TalismanInfo TalismanOf(long id)
    {
        return GrowOf(m_current).Talismans.Find(t => t.talismanId == id);
    }

    // What waits, if anything, takes the place of what stood.
    static void Keep(System.Collections.Generic.List<TalismanAttrValue> waiting, System.Collections.Generic.List<TalismanAttrValue> standing)
    {
        if (waiting.Count == 0) return;
        standing.Clear();
        standing.AddRange(waiting);
        waiting.Clear();
    }
}
