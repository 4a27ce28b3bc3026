// Part of the game server stand-in: the role's heroes. What a request asks for is taken as done and
// kept in memory per role, as the account told it: a level up is the hero's next level, a star up its next star,
// a summoned hero joins at level 1 and star 1, a skill level up adds the levels the request counts, the skills'
// places, the line-up, the zhen yan levels, the gifts to a hero and the help-fight heroes are those the requests
// name, and a reset (break down) puts the hero and its skills back to level 1 and star 1. Each level up is kept as
// one experience pill (goods 31101) given to the hero, and a reset's preview and reply list those pills back. The
// replies carry the role's records as they now stand; the server's switches turn the hero reset (15) on. A role
// starts with its own hero and one other (1001, or 1002 for a role of 1001) at level 1, ten soul stones of its own
// hero and ten of hero 1003; each hero the role gets has its terminate skill (the kind 3 skill of skill index 1 in the
// client's hero_skill.txt) in place 0, the ultra skill's place, which the client never sends itself; the help-fight list offers the role's other heroes. No cost, cap or other game rule is
// computed here: the client checks those itself before it sends. The fight power race (its ranking lists the
// role first) runs for three days from the login; with GAMESERVER_LIMIT_HERO=1 so does the limit hero lottery
// (hero 1003: its first draw free, a soul stone and ten points a draw, the role alone in its ranking; its rank
// rewards and score boxes from activity2.txt, a box's goods into the bag once).
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    class Heroes
    {
        public readonly List<InstPlayerHero> List = new List<InstPlayerHero>();
        public readonly List<InstHeroSkill> Skills = new List<InstHeroSkill>();
        public readonly List<InstHeroSkillPos> Places = new List<InstHeroSkillPos>();
        public readonly List<BattleHero> Team = new List<BattleHero>();
        public readonly List<ZhenYanItem> ZhenYans = new List<ZhenYanItem>();
        public readonly List<InstHeroHelpFightInfo> HelpFights = new List<InstHeroHelpFightInfo>();
        public readonly Dictionary<int, int> Pills = new Dictionary<int, int>();
        public readonly InstHeroSkillPoint SkillPoint = new InstHeroSkillPoint { curPoint = 10 };
        public int LimitHeroScore;
        public bool LimitHeroFreeUsed;
        public readonly HashSet<int> LimitHeroBoxesOpened = new HashSet<int>();
    }

    // GAMESERVER_LIMIT_HERO=1 opens the limit hero lottery (hero 1003) at each login, for three days.
    static readonly bool s_limitHero = System.Environment.GetEnvironmentVariable("GAMESERVER_LIMIT_HERO") == "1";

    // The limit hero lottery's ranking: the role, once it has drawn.
    void LimitHeroRanking(Heroes heroes, List<LimitHeroScoreRank> ranking)
    {
        if (heroes.LimitHeroScore > 0) ranking.Add(new LimitHeroScoreRank { rank = 1, name = m_current.Nickname, score = heroes.LimitHeroScore });
    }

    readonly Dictionary<long, Heroes> m_heroes = new Dictionary<long, Heroes>();
    // The one-key level up has no reply of its own in OpDefine: the client reads its answer as the level up
    // with goods (SCGiveHeroExpGoodses), as both share one handler.
    readonly bool m_heroReplies = PairHeroReplies();

    static bool PairHeroReplies()
    {
        s_codes["SCHeroLevelUpOnekey"] = s_codes["SCGiveHeroExpGoodses"];
        return true;
    }

    Heroes HeroesOf(Role role)
    {
        Heroes heroes;
        if (!m_heroes.TryGetValue(role.PlayerId, out heroes))
        {
            m_heroes[role.PlayerId] = heroes = new Heroes();
            heroes.List.Add(new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId, heroLevel = role.Level, star = 1, heroQualityId = 1 });
            heroes.Team.Add(new BattleHero { playerId = role.PlayerId, heroId = role.HeroId });
            heroes.List.Add(new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId == 1001 ? 1002 : 1001, heroLevel = 1, star = 1, heroQualityId = 1 });
            foreach (InstPlayerHero hero in heroes.List) PlaceTerminateSkill(heroes, hero.heroId);
        }
        return heroes;
    }

    InstPlayerHero HeroOf(Heroes heroes, int heroId)
    {
        InstPlayerHero hero = heroes.List.Find(x => x.heroId == heroId);
        if (hero == null)
        {
            heroes.List.Add(hero = new InstPlayerHero { playerId = m_current.PlayerId, heroId = heroId, heroLevel = 1, star = 1, heroQualityId = 1 });
            PlaceTerminateSkill(heroes, heroId);
        }
        return hero;
    }

    // hero_skill.txt's columns: id, type, kind, weight, hero, ..., skill index (10).
    static void PlaceTerminateSkill(Heroes heroes, int heroId)
    {
        foreach (string[] row in Rows("hero_skill"))
            if (Cell(row, 2) == 3 && Cell(row, 4) == heroId && Cell(row, 10) == 1 && !heroes.Places.Exists(x => x.heroId == heroId && x.index == 0))
                heroes.Places.Add(new InstHeroSkillPos { heroId = heroId, index = 0, skillId = Cell(row, 0) });
    }

    static int Pills(Heroes heroes, int heroId)
    {
        int pills;
        return heroes.Pills.TryGetValue(heroId, out pills) ? pills : 0;
    }

    void FeatureHeroes(object request, object reply)
    {
        if (request is CSBeginGame)
        {
            // The fight power race runs from now for three days.
            SCBeginGame r = (SCBeginGame)reply;
            r.fightRankStartTime = r.fightRankShowStartTime = Now - 1000;
            r.fightRankEndTime = r.fightRankShowEndTime = Now + 3 * 24 * 3600 * 1000L;
            if (s_limitHero)
            {
                r.limitHeroStartTime = Now - 1000;
                r.limitHeroEndTime = Now + 3 * 24 * 3600 * 1000L;
            }
        }
        if (m_current == null) return;
        Heroes heroes = HeroesOf(m_current);
        if (request is CSGetPlayerInfo)
        {
            ((SCGetPlayerInfo)reply).skillPont = heroes.SkillPoint;
            foreach (int id in new[] { m_current.HeroId, 1003 })
                ((SCGetPlayerInfo)reply).playerGoods.Add(new InstPlayerGoods { goodsId = 30000 + id, stackNum = 10 });
        }
        else if (request is CSGetPlayerMainGrowInfo)
        {
            SCGetPlayerMainGrowInfo r = (SCGetPlayerMainGrowInfo)reply;
            r.hero.Clear();
            r.hero.AddRange(heroes.List);
            r.heroSkill.AddRange(heroes.Skills);
            r.instHerosSkillPos.AddRange(heroes.Places);
            r.pveTeam.Clear();
            r.pveTeam.AddRange(heroes.Team);
        }
        else if (request is CSGetHeroHelpFightIdList)
            ((SCGetHeroHelpFightIdList)reply).heroIds.AddRange(heroes.List.FindAll(x => x.heroId != ((CSGetHeroHelpFightIdList)request).heroId).ConvertAll(x => x.heroId));
        else if (request is CSGetPlayerOtherGrowInfo)
        {
            SCGetPlayerOtherGrowInfo r = (SCGetPlayerOtherGrowInfo)reply;
            r.zhenYanItems.AddRange(heroes.ZhenYans);
            r.instHeroHelpFightInfos.AddRange(heroes.HelpFights);
        }
        else if (request is CSHeroLevelUpOnekey || request is CSGiveHeroExpGoodses)
        {
            InstPlayerHero hero = HeroOf(heroes, request is CSHeroLevelUpOnekey ? ((CSHeroLevelUpOnekey)request).heroId : ((CSGiveHeroExpGoodses)request).heroId);
            hero.heroLevel++;
            hero.currentExp = 0;
            heroes.Pills[hero.heroId] = Pills(heroes, hero.heroId) + 1;
            Program.Log("heroes: hero " + hero.heroId + " up to level " + hero.heroLevel);
            ((SCGiveHeroExpGoodses)reply).instPlayerHero = hero;
        }
        else if (request is CSUpgradeHeroStar)
        {
            InstPlayerHero hero = HeroOf(heroes, ((CSUpgradeHeroStar)request).heroId);
            hero.star++;
            Program.Log("heroes: hero " + hero.heroId + " up to star " + hero.star);
            ((SCUpgradeHeroStar)reply).instPlayerHero = hero;
        }
        else if (request is CSUpgradeHeroQuality)
        {
            InstPlayerHero hero = HeroOf(heroes, ((CSUpgradeHeroQuality)request).heroId);
            hero.heroQualityId++;
            ((SCUpgradeHeroQuality)reply).instPlayerHero = hero;
        }
        else if (request is CSSummonHero)
            ((SCSummonHero)reply).heroInfo = new SingleObject { classId = (int)DictClassEnum.Hero, objId = ((CSSummonHero)request).heroId, valNum = 1, hero = HeroOf(heroes, ((CSSummonHero)request).heroId), firstObtain = true };
        else if (request is CSHeroSkillUpLevel)
        {
            CSHeroSkillUpLevel q = (CSHeroSkillUpLevel)request;
            InstHeroSkill skill = heroes.Skills.Find(x => x.heroId == q.heroId && x.skillId == q.skillId);
            if (skill == null) heroes.Skills.Add(skill = new InstHeroSkill { playerId = m_current.PlayerId, heroId = q.heroId, skillId = q.skillId, skillLevel = 1 });
            skill.skillLevel += System.Math.Max(1, q.levelCount);
            SCHeroSkillUpLevel r = (SCHeroSkillUpLevel)reply;
            r.instHeroSkill.Add(skill);
            Program.Log("heroes: hero " + q.heroId + "'s skill " + q.skillId + " up to level " + skill.skillLevel);
            r.skillPoint = heroes.SkillPoint;
        }
        else if (request is CSChangeHeroSkillPos)
        {
            CSChangeHeroSkillPos q = (CSChangeHeroSkillPos)request;
            heroes.Places.RemoveAll(x => x.heroId == q.heroId);
            heroes.Places.AddRange(q.instHeroSkillPos);
            Program.Log("heroes: hero " + q.heroId + "'s skills in use: " + string.Join(", ", q.instHeroSkillPos.ConvertAll(x => x.skillId + " at " + x.index)));
        }
        else if (request is CSChangePveTeam)
        {
            heroes.Team.Clear();
            heroes.Team.AddRange(((CSChangePveTeam)request).pveTeam);
            Program.Log("heroes: line-up " + string.Join(", ", heroes.Team.ConvertAll(x => x.heroId + " at " + x.roleType)));
        }
        else if (request is CSZhenYanUpLevel)
        {
            int id = ((CSZhenYanUpLevel)request).zhenYanId;
            ZhenYanItem zhenYan = heroes.ZhenYans.Find(x => x.zhenYanId == id);
            if (zhenYan == null) heroes.ZhenYans.Add(zhenYan = new ZhenYanItem { zhenYanId = id });
            zhenYan.zhenYanLevel++;
            ((SCZhenYanUpLevel)reply).zhenYanItem = zhenYan;
            Program.Log("heroes: zhen yan " + id + " up to level " + zhenYan.zhenYanLevel);
        }
        else if (request is CSZhenFaReset) heroes.ZhenYans.Clear();
        else if (request is CSHeroGatherGiveGift)
        {
            ((SCHeroGatherGiveGift)reply).instHero = HeroOf(heroes, ((CSHeroGatherGiveGift)request).heroId);
            Program.Log("heroes: a gift to hero " + ((CSHeroGatherGiveGift)request).heroId);
        }
        else if (request is CSGetFightCapacityActivityInfo)
        {
            // The fight power race lists the one role this server holds, first, with its heroes.
            SCGetFightCapacityActivityInfo r = (SCGetFightCapacityActivityInfo)reply;
            PlayerSimpleInfo info = new PlayerSimpleInfo { playerId = m_current.PlayerId, nickName = m_current.Nickname, level = m_current.Level, captainHeroId = m_current.HeroId };
            info.heros.AddRange(heroes.List);
            r.rankInfo.Add(new PlayerRankItem { playerInfo = info, rank = 1 });
            r.myRank = 1;
        }
        else if (reply is SCActivityList && s_limitHero)
            ((SCActivityList)reply).activityInfo.Add(new ActivityInfo { activityId = "limit-hero", activityType = (int)DictActivityTypeEnum.FAMOUS_HERO, is_show = true, startTime = Now - 1000, end_time = Now + 3 * 24 * 3600 * 1000L });
        else if (request is CSGetLimitHeroInfo)
        {
            // Hero 1003's lottery: 20 ruby a draw, 180 ten, the first draw free; the role's score and place.
            SCGetLimitHeroInfo r = (SCGetLimitHeroInfo)reply;
            r.herodata.Add(new LimitheroSimpleData { heroid = 1003, star = 1 });
            r.oneCost = 20;
            r.tenCost = 180;
            r.free = !heroes.LimitHeroFreeUsed;
            r.score = heroes.LimitHeroScore;
            r.rank = heroes.LimitHeroScore > 0 ? 1 : 0;
            LimitHeroRanking(heroes, r.scoreRank);
            r.limitHeroStartTime = Now - 1000;
            r.endTime = Now + 3 * 24 * 3600 * 1000L;
            // The rank rewards and score boxes of activity2.txt; a box is 1 below its score, 2 reached, 3 opened.
            foreach (string[] w in Activity2("limit-rank"))
            {
                LimitHeroRankReward band = new LimitHeroRankReward { begin = int.Parse(w[1]), end = int.Parse(w[2]), lowPoint = int.Parse(w[3]) };
                band.singleObject.Add(Activity2Object(w[4], w[5]));
                r.rankReward.Add(band);
            }
            foreach (string[] w in Activity2("limit-box"))
            {
                int score = int.Parse(w[1]);
                LimitHeroScoreBox box = new LimitHeroScoreBox { score = score, status = heroes.LimitHeroBoxesOpened.Contains(score) ? 3 : heroes.LimitHeroScore >= score ? 2 : 1 };
                box.singleObject.Add(Activity2Object(w[2], w[3]));
                r.scoreBox.Add(box);
            }
        }
        else if (reply is SCRefreshLimitInfo)
        {
            SCRefreshLimitInfo r = (SCRefreshLimitInfo)reply;
            r.score = heroes.LimitHeroScore;
            r.rank = heroes.LimitHeroScore > 0 ? 1 : 0;
            LimitHeroRanking(heroes, r.scoreRank);
        }
        else if (request is CSOpenLimitHeroBox)
        {
            // A score box's goods, into the bag; the box is kept as opened.
            int score = ((CSOpenLimitHeroBox)request).score;
            SCOpenLimitHeroBox r = (SCOpenLimitHeroBox)reply;
            r.boxscroe = score;
            foreach (string[] w in Activity2("limit-box"))
                if (int.Parse(w[1]) == score && heroes.LimitHeroBoxesOpened.Add(score))
                {
                    r.items.Add(Activity2Object(w[2], w[3]));
                    GiveActivity2Goods(r.items[r.items.Count - 1]);
                }
            Program.Log("heroes: limit hero box " + score + " opened, " + r.items.Count + " reward(s)");
        }
        else if (request is CSLimitHeroLottery)
        {
            // Each draw gives one of hero 1003's soul stones and ten points.
            int times = System.Math.Max(1, ((CSLimitHeroLottery)request).times);
            SCLimitHeroLottery r = (SCLimitHeroLottery)reply;
            for (int i = 0; i < times; i++) r.items.Add(new SingleObject { classId = (int)DictClassEnum.Goods, objId = 31003, valNum = 1 });
            heroes.LimitHeroFreeUsed = true;
            heroes.LimitHeroScore += 10 * times;
            r.score = heroes.LimitHeroScore;
            r.rank = 1;
            LimitHeroRanking(heroes, r.scoreRank);
            Program.Log("heroes: limit hero lottery, " + times + " draw(s): " + times + " soul stone(s) of hero 1003, score " + heroes.LimitHeroScore);
        }
        else if (request is CSGetModulesOnOffList) ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = 15, nameValue = "1" });
        else if (request is CSQueryResetHeroGet)
        {
            int id = ((CSQueryResetHeroGet)request).heroId;
            if (Pills(heroes, id) > 0) ((SCQueryResetHeroGet)reply).getItems.Add(new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 31101, number = Pills(heroes, id) });
        }
        else if (request is CSResetHero)
        {
            InstPlayerHero hero = HeroOf(heroes, ((CSResetHero)request).heroId);
            if (Pills(heroes, hero.heroId) > 0) ((SCResetHero)reply).getItems.Add(new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 31101, number = Pills(heroes, hero.heroId) });
            heroes.Pills.Remove(hero.heroId);
            Program.Log("heroes: hero " + hero.heroId + " reset to level 1 and star 1");
            hero.heroLevel = 1;
            hero.star = 1;
            hero.currentExp = 0;
            SCResetHero r = (SCResetHero)reply;
            foreach (InstHeroSkill skill in heroes.Skills.FindAll(x => x.heroId == hero.heroId))
            {
                skill.skillLevel = 1;
                r.instHeroSkills.Add(skill);
            }
            r.hero = hero;
            r.instHeroSkillPos.AddRange(heroes.Places.FindAll(x => x.heroId == hero.heroId));
            r.skillPoint = heroes.SkillPoint;
        }
        else if (request is CSEquipHeroHelpFight)
        {
            CSEquipHeroHelpFight q = (CSEquipHeroHelpFight)request;
            InstHeroHelpFightInfo help = heroes.HelpFights.Find(x => x.heroId == q.heroId);
            if (help == null) heroes.HelpFights.Add(help = new InstHeroHelpFightInfo { heroId = q.heroId });
            help.beEquipedHeroId = q.beEquipedHeroId;
            Program.Log("heroes: hero " + q.beEquipedHeroId + " helps hero " + q.heroId + " fight");
            ((SCEquipHeroHelpFight)reply).hero = help;
        }
    }
}
