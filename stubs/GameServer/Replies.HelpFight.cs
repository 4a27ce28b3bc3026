// The game server's stand-in, its help-fight part: a hero's help-fight levels, kept in the help-fight
// record that the heroes part keeps for the role. A level up adds the next level at its first star and takes that
// level's cost (the client's hero_helpfight_level_info.txt) from the bag; a refine raises the level's star by one;
// a reset's preview lists the costs of the levels reached, and the reset gives them back and empties the levels,
// with no cool down. The souls (xia hun) are the heroes that have a helping hero, with the stars of their levels;
// they go with the role's grow info and, after each help-fight change, with the HTTP answer. It computes no game
// rules: the client checks the costs before it sends.
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    void FeatureHelpFight(object request, object reply)
    {
        if (m_current == null) return;
        Heroes heroes = HeroesOf(m_current);
        if (reply is SCGetPlayerOtherGrowInfo)
            ((SCGetPlayerOtherGrowInfo)reply).helpFightXiaHunPu = XiaHunOf(heroes, 0);
        else if (request is CSEquipHeroHelpFight)
            SendXiaHun(heroes, ((CSEquipHeroHelpFight)request).heroId);
        else if (request is CSLevelupHeroHelpFight)
        {
            InstHeroHelpFightInfo help = HelpFightOf(heroes, ((CSLevelupHeroHelpFight)request).heroId);
            InstHeroHelpFightLevelInfo level = new InstHeroHelpFightLevelInfo { level = help.heroLevel.Count + 1, star = 1 };
            help.heroLevel.Add(level);
            foreach (int[] cost in HelpFightCosts(level.level)) ChangeGoods(cost[0], -cost[1]);
            Program.Log("help fight: hero " + help.heroId + " up to help-fight level " + level.level + ", star 1");
            ((SCLevelupHeroHelpFight)reply).herohelpFight = level;
            SendXiaHun(heroes, 0);
        }
        else if (request is CSXilianHeroHelpFightStar)
        {
            CSXilianHeroHelpFightStar q = (CSXilianHeroHelpFightStar)request;
            InstHeroHelpFightLevelInfo level = HelpFightOf(heroes, q.heroId).heroLevel.Find(x => x.level == q.level);
            if (level == null) return;
            level.star++;
            Program.Log("help fight: hero " + q.heroId + "'s help-fight level " + q.level + " refined to star " + level.star);
            ((SCXilianHeroHelpFightStar)reply).herohelpFight = level;
            SendXiaHun(heroes, 0);
        }
        else if (request is CSGetHeroHelpFightResetReturnInfo)
        {
            foreach (InstHeroHelpFightLevelInfo level in HelpFightOf(heroes, ((CSGetHeroHelpFightResetReturnInfo)request).heroId).heroLevel)
                foreach (int[] cost in HelpFightCosts(level.level))
                    ((SCGetHeroHelpFightResetReturnInfo)reply).getItems.Add(new SelectedItem { classId = (int)DictClassEnum.Goods, objId = cost[0], number = cost[1] });
        }
        else if (request is CSResetHeroHelpFight)
        {
            InstHeroHelpFightInfo help = HelpFightOf(heroes, ((CSResetHeroHelpFight)request).heroId);
            foreach (InstHeroHelpFightLevelInfo level in help.heroLevel)
                foreach (int[] cost in HelpFightCosts(level.level)) ChangeGoods(cost[0], cost[1]);
            Program.Log("help fight: hero " + help.heroId + "'s help fight reset from level " + help.heroLevel.Count);
            help.heroLevel.Clear();
            ((SCResetHeroHelpFight)reply).hero = help;
            SendXiaHun(heroes, 0);
        }
    }

    static InstHeroHelpFightInfo HelpFightOf(Heroes heroes, int heroId)
    {
        InstHeroHelpFightInfo help = heroes.HelpFights.Find(x => x.heroId == heroId);
        if (help == null) heroes.HelpFights.Add(help = new InstHeroHelpFightInfo { heroId = heroId });
        return help;
    }

    // The goods a help-fight level costs (goods id, count), from its row's cost cell ("2,goods,count|...").
    static List<int[]> HelpFightCosts(int level)
    {
        List<int[]> costs = new List<int[]>();
        foreach (string[] row in Rows("hero_helpfight_level_info"))
            if (Cell(row, 0) == level && row.Length > 3)
                foreach (string item in row[3].Split('|'))
                {
                    string[] cells = item.Split(',');
                    if (cells.Length == 3 && cells[0] == "2") costs.Add(new[] { int.Parse(cells[1]), int.Parse(cells[2]) });
                }
        return costs;
    }

    void ChangeGoods(int goodsId, int by)
    {
        Bag bag;
        if (m_bags.TryGetValue(m_current.PlayerId, out bag)) Change(bag, goodsId, by);
    }

    // The heroes with a helping hero (and the one a request is giving one), with the stars of their levels.
    static HelpFightXiaHunPuInfo XiaHunOf(Heroes heroes, int helpedNow)
    {
        HelpFightXiaHunPuInfo info = new HelpFightXiaHunPuInfo();
        if (helpedNow > 0) info.heroIds.Add(helpedNow);
        foreach (InstHeroHelpFightInfo help in heroes.HelpFights)
            if (help.beEquipedHeroId > 0 || help.heroId == helpedNow)
            {
                if (!info.heroIds.Contains(help.heroId)) info.heroIds.Add(help.heroId);
                foreach (InstHeroHelpFightLevelInfo level in help.heroLevel) info.totalStar += level.star;
            }
        return info;
    }

    void SendXiaHun(Heroes heroes, int helpedNow)
    {
        m_with.Add(Frame(OpDefine.SCHelpFightXiaHunPuInfoChange, new SCHelpFightXiaHunPuInfoChange { helpFightXiaHunPu = XiaHunOf(heroes, helpedNow) }));
    }
}
