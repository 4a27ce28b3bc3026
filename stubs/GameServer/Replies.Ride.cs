// Part of the game server stand-in: the role's ride, titles, xin jue, tong xuan, chong xue and talismans. What a
// request asks for is taken as done and kept in memory per role (a level up is the next level, a skill level
// up the skill's next level, a reset puts the skills back to nothing, a costume or title is the one the
// request names); the replies carry the role's records as they now stand. No cost, cap or other game rule is
// computed here: the client checks those itself before it sends.
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    class Grow
    {
        // The ride: the first grade, level 1, two skill points to spend (their gain is a game rule, not computed).
        public InstRideInfo Ride = new InstRideInfo { level = 1, qualityId = 1, useRide = true, rideSkillPointNum = 2 };
        // The account's titles: one of each kind, the first owned.
        public List<TitleInfo> Titles = new List<TitleInfo>
        {
            new TitleInfo { titleId = 1, titleType = 0, level = 1, titleName = "Wayfarer", isHave = true },
            new TitleInfo { titleId = 2, titleType = 0, level = 2, titleName = "Swordsman", isHave = true },
            new TitleInfo { titleId = 3, titleType = 1, level = 3, titleName = "Hero of the Realm" },
        };
        public List<XinJueInfo> XinJues = new List<XinJueInfo>();
        public List<InstTongXuanInfo> TongXuans = new List<InstTongXuanInfo>();
        public List<InstXueInfo> Xues = new List<InstXueInfo>();
        // The account's talismans: two, neither worn; the Jade Seal has one basic attribute (Defense 20).
        public List<TalismanInfo> Talismans = new List<TalismanInfo>
        {
            new TalismanInfo { talismanId = 1, name = "Jade Seal", goodsId = 30201, quality = 2, durability = 100, durabilityMax = 100, score = 120, basicAttrList = { new TalismanAttrValue { attrId = 2, attrName = "Defense", attrValueType = "a", attrValue = 20, minAttrValue = 10, maxAttrValue = 50 } }, resetMaterial = ResetMaterial(), reBuildMaterial = ResetMaterial(), replaceMaterial = ResetMaterial() },
            new TalismanInfo { talismanId = 2, name = "Bronze Mirror", goodsId = 30202, quality = 3, durability = 100, durabilityMax = 100, score = 180, resetMaterial = ResetMaterial(), reBuildMaterial = ResetMaterial(), replaceMaterial = ResetMaterial() },
        };
        public List<int> TalismanHeroes = new List<int>();
    }

    readonly Dictionary<long, Grow> m_grows = new Dictionary<long, Grow>();

    Grow GrowOf(Role role)
    {
        Grow grow;
        if (!m_grows.TryGetValue(role.PlayerId, out grow)) m_grows[role.PlayerId] = grow = new Grow();
        return grow;
    }

    void FeatureRide(object request, object reply)
    {
        if (m_current == null) return;
        Grow grow = GrowOf(m_current);
        try { GrowReply(grow, request, reply); }
        finally
        {
            // What each of these requests carried and what its reply holds, for the run's log (the talisman part logs its own).
            string name = request.GetType().Name;
            foreach (string part in new[] { "Ride", "Title", "XinJue", "Tongxuan", "Xue" })
                if (name.Contains(part)) { Program.Log("grow: " + name + " " + Said(request) + " -> " + Said(reply)); break; }
        }
    }

    // An object's own values (a message's inside ones a level down), as "name=value".
    static string Said(object message, int depth = 0)
    {
        List<string> said = new List<string>();
        foreach (System.Reflection.PropertyInfo p in message.GetType().GetProperties())
        {
            object v = p.GetValue(message, null);
            if (v == null || "".Equals(v) || s_clientFields.Contains(p.Name)) continue;
            if (v is System.Collections.IList)
            {
                List<string> items = new List<string>();
                foreach (object x in (System.Collections.IList)v) items.Add(x.GetType().IsPrimitive || depth > 0 ? x.ToString() : "{" + Said(x, 1) + "}");
                if (items.Count > 0) said.Add(p.Name + "=[" + string.Join(" ", items) + "]");
            }
            else if (v is ProtoBuf.IExtensible) { if (depth == 0) said.Add(p.Name + "={" + Said(v, 1) + "}"); }
            else said.Add(p.Name + "=" + v);
        }
        return string.Join(" ", said);
    }

    void GrowReply(Grow grow, object request, object reply)
    {
        InstRideInfo ride = grow.Ride;
        // The role's grade (title table's first row) until a grade up.
        if (request is CSGetPlayerInfo)
        {
            ((SCGetPlayerInfo)reply).playerBaseInfo.titleId = 1;
            // The ride's goods in the role's bag: fodder, bridles and a White Stag token; and acupoint pills.
            foreach (int[] g in new[] { new[] { 30101, 5 }, new[] { 30102, 5 }, new[] { 30103, 1 }, new[] { 30104, 5 } })
                ((SCGetPlayerInfo)reply).playerGoods.Add(new InstPlayerGoods { goodsId = g[0], stackNum = g[1] });
        }
        // The server's switches of the title system, the talismans, xin jue and tong xuan: on.
        else if (request is CSGetModulesOnOffList)
            foreach (int id in new[] { 8, 13, 16, 19 })
                ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = id, nameValue = "1" });
        else if (request is CSGetPlayerOtherGrowInfo)
        {
            SCGetPlayerOtherGrowInfo r = (SCGetPlayerOtherGrowInfo)reply;
            r.instRideInfo = ride;
            r.info.AddRange(grow.Titles);
            r.xinJueInfos.AddRange(grow.XinJues);
            r.xinJueOpenHerosId.Add(m_current.HeroId);
            r.instTongXuanInfos.AddRange(grow.TongXuans);
            r.instXueInfos.AddRange(grow.Xues);
            r.TalismanList.AddRange(grow.Talismans);
            r.heroTalismanUnlocked.AddRange(grow.TalismanHeroes);
        }
        else if (request is CSGetTalismanInfos) ((SCGetTalismanInfos)reply).talismanInfos.AddRange(grow.Talismans);
        else if (request is CSEquipTalisman)
        {
            // The hero's talisman is the one asked for; the one it wore before comes off.
            CSEquipTalisman q = (CSEquipTalisman)request;
            SCEquipTalisman r = (SCEquipTalisman)reply;
            foreach (TalismanInfo t in grow.Talismans)
                if (t.equippedHero == q.heroId && t.talismanId != q.talismanId) { t.equippedHero = 0; r.unequipTalismanId = t.talismanId; }
            r.talismanInfo = grow.Talismans.Find(t => t.talismanId == q.talismanId);
            if (r.talismanInfo != null) r.talismanInfo.equippedHero = q.heroId;
        }
        else if (request is CSUnequipTalisman)
        {
            TalismanInfo worn = grow.Talismans.Find(t => t.equippedHero == ((CSUnequipTalisman)request).heroId);
            if (worn != null) worn.equippedHero = 0;
            ((SCUnequipTalisman)reply).talismanInfo = worn;
        }
        else if (request is CSUnlockTalisman) grow.TalismanHeroes.Add(((CSUnlockTalisman)request).heroId);
        else if (request is CSDecomposeTalismanList || request is CSSellTalismanList)
        {
            // The ids asked for are gone (the reply carries them back by name); what they give is a game rule, not sent.
            List<long> ids = request is CSSellTalismanList ? ((CSSellTalismanList)request).talismanId : ((CSDecomposeTalismanList)request).talismanId;
            grow.Talismans.RemoveAll(t => ids.Contains(t.talismanId));
        }
        else if (request is CSRideLevelUp)
        {
            ride.level++;
            ((SCRideLevelUp)reply).rideInfo = ride;
        }
        else if (request is CSRideQualityUp)
        {
            ride.qualityId++;
            ((SCRideQualityUp)reply).rideInfo = ride;
        }
        else if (request is CSRideSkillLevelUp)
        {
            int id = ((CSRideSkillLevelUp)request).skillId;
            InstRideSkillInfo skill = ride.skillInfos.Find(x => x.rideSkillId == id);
            // A skill not yet in the record stands at level 1, as the grade that unlocks it gives it.
            if (skill == null) ride.skillInfos.Add(skill = new InstRideSkillInfo { rideSkillId = id, rideSkillLevel = 1 });
            skill.rideSkillLevel++;
            ((SCRideSkillLevelUp)reply).rideSkillInfo = skill;
            ((SCRideSkillLevelUp)reply).rideSkillPointNum = ride.rideSkillPointNum;
        }
        else if (request is CSRideSkillsReset)
        {
            ride.skillInfos.Clear();
            ((SCRideSkillsReset)reply).rideSkillPointNum = ride.rideSkillPointNum;
        }
        else if (request is CSRideUseCustume)
        {
            ride.rideCustumeId = ((CSRideUseCustume)request).custumeId;
            ((SCRideUseCustume)reply).rideCustumeId = ride.rideCustumeId;
        }
        else if (request is CSSummonRideCustume)
        {
            // The costume is the role's (for ever: its time is a game rule), pushed as the costume change message.
            int id = ((CSSummonRideCustume)request).custumeId;
            if (!ride.custumeInfos.Exists(c => c.custumeId == id)) ride.custumeInfos.Add(new InstRideCustumeInfo { custumeId = id, leftSecond = -1 });
            SCRideCustumeChangeMessage change = new SCRideCustumeChangeMessage { rideCustumeId = ride.rideCustumeId };
            change.custumeInfos.AddRange(ride.custumeInfos);
            Program.Push(Frame(OpDefine.SCRideCustumeChangeMessage, change), "SCRideCustumeChangeMessage costume " + id);
        }
        else if (request is CSRideUseState) ride.useRide = ((CSRideUseState)request).useState;
        else if (request is CSRideChangeUseCustumeShowState) ride.useCustumeShow = ((CSRideChangeUseCustumeShowState)request).useCustumeShow;
        else if (request is CSXinJuePromote)
        {
            int id = ((CSXinJuePromote)request).xinJueId;
            XinJueInfo xinJue = grow.XinJues.Find(x => x.xueJueId == id);
            // A technique not yet in the record stands at -1 (not active): the first promote activates it.
            if (xinJue == null) grow.XinJues.Add(xinJue = new XinJueInfo { xueJueId = id, starLv = -1 });
            xinJue.starLv++;
            ((SCXinJuePromote)reply).xinJueInfo = xinJue;
        }
        else if (request is CSTongxuanMainInfo)
        {
            // The server's settings: five levels to a section, a step every five levels, a reset costs 50 rubies.
            SCTongxuanMainInfo r = (SCTongxuanMainInfo)reply;
            r.tongxuanLevelSection = 5;
            r.tongxuanStepsSection = 5;
            r.resetNeedItem = new SingleObject { classId = 0, objId = 2, valNum = 50 };
        }
        else if (request is CSTongxuanUpLevel)
        {
            CSTongxuanUpLevel q = (CSTongxuanUpLevel)request;
            InstTongXuanInfo tongXuan = grow.TongXuans.Find(x => x.heroId == q.heroId && x.id == q.tongxuanId);
            if (tongXuan == null) grow.TongXuans.Add(tongXuan = new InstTongXuanInfo { heroId = q.heroId, id = q.tongxuanId });
            tongXuan.level++;
            ((SCTongxuanUpLevel)reply).tongXuanInfo = tongXuan;
        }
        else if (request is CSTongxuanReset)
        {
            grow.TongXuans.RemoveAll(x => x.heroId == ((CSTongxuanReset)request).heroId);
            ((SCTongxuanReset)reply).resetTime = Now;
        }
        else if (request is CSLevelUpXueUseGoods)
            ((SCLevelUpXueUseGoods)reply).xueInfo = XueUp(grow, ((CSLevelUpXueUseGoods)request).heroId, ((CSLevelUpXueUseGoods)request).xueId);
        else if (request is CSLevelUpXueUseRuby)
            ((SCLevelUpXueUseRuby)reply).xueInfo = XueUp(grow, ((CSLevelUpXueUseRuby)request).heroId, ((CSLevelUpXueUseRuby)request).xueId);
        else if (request is CSGetTitleList) ((SCGetTitleList)reply).info.AddRange(grow.Titles);
        else if (request is CSPurposeTitle)
        {
            // 1 wears, 2 activates, 3 takes off, 4 deactivates: one title at a time is worn and one active.
            CSPurposeTitle q = (CSPurposeTitle)request;
            foreach (TitleInfo title in grow.Titles)
            {
                bool named = title.titleId == q.titleId;
                if (q.purpose == 1 || q.purpose == 3) title.isWear = q.purpose == 1 && named;
                else title.isActivity = q.purpose == 2 && named;
            }
        }
    }

    // A point not yet in the record stands at level 1, as every hero's points begin.
    static InstXueInfo XueUp(Grow grow, int heroId, int xueId)
    {
        InstXueInfo xue = grow.Xues.Find(x => x.heroId == heroId && x.xueId == xueId);
        if (xue == null) grow.Xues.Add(xue = new InstXueInfo { heroId = heroId, xueId = xueId, level = 1 });
        xue.level++;
        return xue;
    }
}
