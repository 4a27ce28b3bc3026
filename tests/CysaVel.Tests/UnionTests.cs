/*
 * Every fact gets its own copy of the shipped data in a temporary folder, which becomes the host's
 * data folder, and starts on a fresh scene with an empty send queue. Each test reaches a page
 * through the same entry point a button or handler uses, then calls Answer for each request the
 * page queues. Answer removes that request from the queue and runs its handler at once, so the
 * page's callback has finished when Answer returns. Sent shows what is still waiting, so
 * Assert.Empty(Sent()) checks that a step sent nothing. Dispose releases the page manager, empties
 * the queue and restores the old folder before deleting the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The union, country, arena, champions and ranking pages, opened and used through the game's own
// code on the views that ship. Each request the page sends waits in the net queue; the test answers it as the
// server would and hands the answer to the request's own handler.
public class UnionTests : IDisposable
{
    /// <summary>
    /// Read when the instance is built, before the constructor body changes it, so Dispose can put
    /// back whatever folder the host had.
    /// </summary>
    readonly string m_oldFolder = StandInHost.DataFolder;
    /// <summary>
    /// xUnit builds a new instance for each fact, and the "N" Guid format gives 32 hex digits with
    /// no dashes, so each fact gets a folder name no other run uses.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), "cysavel-union-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Runs before every fact. The order matters: the files are copied and written first, then the
    /// folder is switched, and only then does the scene start.
    /// </summary>
    public UnionTests()
    {
        // Climbs from the test binaries' folder until an ancestor holds 002_CysaVel/data. If no
        // ancestor holds it, Parent runs out at the root and the next FullName read throws, so the
        // setup fails.
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data"))) dir = dir.Parent;
        // Copy writes the shipped data into m_folder, so the Write calls below and in the tests
        // replace files only in the copy.
        Copy(Path.Combine(dir.FullName, "002_CysaVel", "data"), m_folder);
        // The top bar the pages put over themselves (the shipped data holds the real one).
        Write("UI/Part/UITopBar/TopBar.prefab", ". UIWidget CysaVel.UI.TopBar\nGrid UIGrid\n. m_Grid = Grid\n");
        // The view text form: the first line gives the root's component and script, each further
        // line a child path and its component, and each ". field = path" line binds a script field
        // to that child.
        Write("UI/Part/UITopBar/TopBarCell.prefab", ". UIWidget CysaVel.UI.TopBarCell\nValue UILabel\nIcon UISprite\nBtn UIButton\n. m_ValueLb = Value\n. m_Sprite = Icon\n. m_Btn = Btn\n");
        // A nested child such as Title/Sp comes after its parent Title. The fields m_titleSp,
        // m_topbarRoot, m_bgRoot, m_titleRoot and m_backRoot are bound to those paths.
        Write("UI/Part/UITopBar/PageTopBar.prefab", ". UIWidget CysaVel.UI.PageTopBar\nBg UIWidget\nTitle UIWidget\nTitle/Sp UISprite\nBack UIWidget\nTopBar UIWidget\n. m_titleSp = Title/Sp\n. m_topbarRoot = TopBar\n. m_bgRoot = Bg\n. m_titleRoot = Title\n. m_backRoot = Back\n");
        // Switched only after every file is in place, so the tables and views loaded later are
        // read from the copy.
        StandInHost.DataFolder = m_folder;
        // A new scene, so the objects the pages create do not mix with a previous fact's objects.
        SceneManager.NewScene();
        new GameObject("ComponentAnchor");
        // With the manager stopped and its queue emptied, each fact starts with nothing waiting,
        // so Sent and Answer see only the requests its own pages make.
        HTTPManager.Instance.Stop();
        HTTPManager.Instance.m_sendQueue.Clear();
    }

    public void Dispose()
    {
        // Releasing the manager lets the next fact open pages on a new one. The queue is emptied
        // again for any requests a fact left unanswered.
        UIPageManager.Release();
        HTTPManager.Instance.m_sendQueue.Clear();
        // The old folder is restored before the recursive delete, so nothing reads from the copy
        // once it has been removed.
        StandInHost.DataFolder = m_oldFolder;
        Directory.Delete(m_folder, true);
    }

    void Write(string path, string text)
    {
        // The path is relative to the copy's Resources folder. For example, "Dict/fight_name.txt"
        // lands at m_folder/Resources/Dict/fight_name.txt. Missing directories are created first,
        // and a file that already exists is overwritten.
        string file = Path.Combine(m_folder, "Resources", path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    // The requests waiting to be sent, oldest first.
    static List<SendPacket> Sent()
    {
        // A snapshot of the queue. Callers can search it, and Answer can loop over it while it
        // rebuilds the real queue.
        return new List<SendPacket>(HTTPManager.Instance.m_sendQueue);
    }

    // Answers the waiting request of the reply's pair (SCxxx answers CSxxx) through the request's handler.
    static TRequest Answer<TRequest>(object reply)
    {
        // The oldest request whose body is a TRequest is answered. Later requests of the same type
        // stay queued for the next call.
        foreach (SendPacket sent in Sent())
            if (sent.kBody is TRequest)
            {
                // The message code is the OpDefine constant named like the reply's type, so an
                // SCGetUnionInfo reply uses OpDefine.SCGetUnionInfo. GetRawConstantValue reads the
                // literal value of that const field.
                int code = (int)typeof(OpDefine).GetField(reply.GetType().Name).GetRawConstantValue();
                // A reply map with one entry, keyed by that code, which is the form ReceivedPacket
                // takes.
                Dictionary<int, Packet> packets = new Dictionary<int, Packet> { { code, new Packet(code, reply) } };
                // The answered request is taken out first, so it cannot be answered twice. Any
                // request its handler sends is queued after the remaining ones, in order.
                List<SendPacket> rest = Sent();
                rest.Remove(sent);
                HTTPManager.Instance.m_sendQueue = new Queue<SendPacket>(rest);
                // The handler the sender registered gets the request and the request's own custom
                // data back, so the page's callback runs before Answer returns.
                sent.httpHandler(new ReceivedPacket(packets, sent, sent.userCustomData), true);
                // Returns the request body so the test can check what the page actually sent.
                return (TRequest)sent.kBody;
            }
        // Tests that expect nothing to be sent check Sent directly, because Answer throws when no
        // request of that type is waiting.
        throw new Exception("no " + typeof(TRequest).Name + " was sent");
    }

    static void Call(object target, string method, params object[] args)
    {
        // A Type target selects a static method of that type; any other target selects a method on
        // its runtime type.
        Type type = target as Type ?? target.GetType();
        // The flags also find private methods. A Type target is invoked with a null instance,
        // because the method is static.
        type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target is Type ? null : target, args);
    }

    [Fact]
    public void TheUnionListOpensWithTheUnionsAndANewUnionOpensItsMainPage()
    {
        // The town's union button: no union yet, so the list and creation page opens and asks for the list.
        UII_OtherBtns buttons = new GameObject("Buttons").AddComponent<UII_OtherBtns>();
        // CreateDelegate binds the buttons object's GetInfoCallBack to a LogicDelegate, which is
        // the callback the town's union button hands to GetUnionInfo.
        UnionManager.Instance.GetUnionInfo((LogicDelegate)Delegate.CreateDelegate(typeof(LogicDelegate), buttons, "GetInfoCallBack"));
        // A default UnionBaseInfo carries no union id, so the callback opens the list and creation
        // page instead of the union's main page.
        Answer<CSGetUnionInfo>(new SCGetUnionInfo { recommends = new UnionBaseInfo() });
        // Assert.IsType both checks the page's type and returns it cast, so its fields can be
        // read.
        UIUnionPage page = Assert.IsType<UIUnionPage>(UIPageManager.Instance.CurPage);
        SCOpenUnionPage list = new SCOpenUnionPage { totalPage = 1 };
        list.unions.Add(new UnionListInfo { rank = 1, unionId = 7, unionName = "Riverside", memberNum = 3, memberMaxNum = 30, iconId = 2, level = 1 });
        // The first list request carries no search key, which is the plain first page.
        Assert.Null(Answer<CSOpenUnionPage>(list).searchKey);
        UIUnionCell cell = page.grid.GetComponentInChildren<UIUnionCell>();
        Assert.Equal("Riverside", cell.m_UnionName.text);
        // The page label reads current page over total pages: page 1 of totalPage 1.
        Assert.Equal("1/1", page.m_PageLab.text);

        // The name typed goes out with the creation, and the new union's main page opens.
        page.UnionName.value = "Brotherhood";
        // CreateUnionBtn reads the name typed into the input before it queues CSCreateUnion.
        page.CreateUnionBtn();
        // The reply now carries union 8, so the main page takes the place of the list page.
        CSCreateUnion create = Answer<CSCreateUnion>(new SCCreateUnion { recommends = new UnionBaseInfo { UnionId = 8, unionName = "Brotherhood" } });
        Assert.Equal("Brotherhood", create.unionName);
        Assert.IsType<UIUnionMainPage>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void LeavingTheHallOfAUnionThePlayerIsNoLongerInClosesTheUnionsPageToo()
    {
        // The town's union button with a union: its main page; its hall opens the info page.
        UII_OtherBtns buttons = new GameObject("Buttons").AddComponent<UII_OtherBtns>();
        UnionManager.Instance.GetUnionInfo((LogicDelegate)Delegate.CreateDelegate(typeof(LogicDelegate), buttons, "GetInfoCallBack"));
        // A reply with UnionId 8 sends the same callback to the union's main page instead of the
        // list.
        Answer<CSGetUnionInfo>(new SCGetUnionInfo { recommends = new UnionBaseInfo { UnionId = 8, unionName = "Brotherhood" } });
        UIUnionMainPage main = Assert.IsType<UIUnionMainPage>(UIPageManager.Instance.CurPage);
        // The hall button queues CSOpenUnionInfoPage, and the page opens only once the reply is
        // handled.
        main.OpenJuYiTingBtnClick();
        Answer<CSOpenUnionInfoPage>(new SCOpenUnionInfoPage { baseInfo = new UnionBaseInfo { UnionId = 8, unionName = "Brotherhood", type = UnionBaseInfo.PostType.BANGZHONG } });
        UIUnionInfoPage hall = Assert.IsType<UIUnionInfoPage>(UIPageManager.Instance.CurPage);

        // Put out of the union meanwhile: the close asks again, and the answer, no union, closes the main page.
        hall.ClosePage();
        // Closing the hall queued a fresh CSGetUnionInfo. Its empty UnionBaseInfo means no union,
        // so the main page closes as well.
        Answer<CSGetUnionInfo>(new SCGetUnionInfo { recommends = new UnionBaseInfo() });
        Assert.Null(UIPageManager.Instance.GetPage("Union/UIUnionMainPage"));
    }

    // The player the login makes, with no heroes and empty teams.
    static void LogIn()
    {
        // One fixed player, id 10001 and level 30, with an empty economy. Other tests match this
        // id in the replies they build.
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 30 }, playerEconomy = new InstPlayerEconomy() });
        // Captain hero 0 and two empty team lists, so pages that read the team find an empty one
        // rather than none.
        UserManager.Instance.CurPlayer.InitTeam(0, new List<BattleHero>(), new List<BattleHero>());
    }

    [Fact]
    public void ChoosingACountryTakesTheChosenOneAndChoosingNoneOnlyGetsTheTip()
    {
        LogIn();
        // With a Type as target, CreateDelegate binds the static OpenCountryCallBack.
        CountryManager.Instance.GetCountryInfo((LogicDelegate)Delegate.CreateDelegate(typeof(LogicDelegate), typeof(UII_OtherBtns), "OpenCountryCallBack"));
        // State NON means no country has been chosen yet, so the choice page opens.
        Answer<CSMyCountryState>(new SCMyCountryState { myCountryState = new MyCountryState { stateType = MyCountryState.CountryStateType.NON } });
        UIChoiceCountry page = Assert.IsType<UIChoiceCountry>(UIPageManager.Instance.CurPage);

        // No country picked: the page's own tip, and nothing is sent.
        page.OnClickChoose();
        // With no country picked, choosing only shows a tip: no request is queued and the page
        // stays current.
        Assert.Empty(Sent());
        Assert.Same(page, UIPageManager.Instance.CurPage);
        Assert.Contains(LanguageManager.Instance.GetText("country", "chooseCountryFirst"), Tips());

        // Picks Jin, so the next choose opens the confirm box instead of the tip.
        page.OnClickJinCountry();
        page.OnClickChoose();
        UICountryChoseTipBox confirm = Assert.IsType<UICountryChoseTipBox>(UIPageManager.Instance.CurPage);
        confirm.OnClickConfirm();
        // A participant state for Jin with signing and voting open, which is the reply the choice
        // leads to.
        MyCountryState chosen = new MyCountryState { stateType = MyCountryState.CountryStateType.PARTICIPANT, participantState = new MyCountryState.ParticipantStateInfo { country = (int)DictCountryEnum.Jin, canSign = true, canVote = true } };
        // The request carries Jin as an int, which is the same value the reply's state holds.
        Assert.Equal((int)DictCountryEnum.Jin, Answer<CSChooseCountry>(new SCChooseCountry { myCountryState = chosen }).country);
        Assert.IsType<UIChooseCountryResultShow>(UIPageManager.Instance.CurPage);
        // The manager's current country is taken from the reply's participant state.
        Assert.Equal(DictCountryEnum.Jin, CountryManager.Instance.CurCountryInfo.CountryType);
        // The election is open for votes as the reply says.
        Assert.True(((CountryState_Participant)CountryManager.Instance.CurCountryInfo.CurCountryState).IsCanVote);
    }

    [Fact]
    public void TheArenaShowsTheRankAndTheSloganTypedIsSent()
    {
        // Entering the arena checks the push-pay condition of arena losses (row 2).
        Write("Dict/push_pay_condition.txt", "2\t3\t\n");
        // Loads the push-pay condition table from the copy, with row 2 as written just above.
        DictDataManager.Instance.dictPushPayCondition.Load("Dict", null);
        LogIn();
        // The static entry point queues CSEnterArena. The main page opens only when the reply is
        // handled.
        UIArenaMainPage.SendServerGetData();
        Answer<CSEnterArena>(new SCEnterArena { rankNum = 2, totalAttackNum = 5, leftAttackNum = 5 });
        UIArenaMainPage page = Assert.IsType<UIArenaMainPage>(UIPageManager.Instance.CurPage);
        // The rank label shows rankNum 2 as plain text.
        Assert.Equal("2", page.m_rankLb.text);

        // The slogan page opens over the main page, which becomes current again after the reply.
        page.OnClickManifestoBtn();
        UIArenaManifestoPage slogan = Assert.IsType<UIArenaManifestoPage>(UIPageManager.Instance.CurPage);
        slogan.m_Input.value = "Come and try";
        // SaveInfoToSer reads the input's value into CSWriteArenaSlogan.
        slogan.SaveInfoToSer();
        Assert.Equal("Come and try", Answer<CSWriteArenaSlogan>(new SCWriteArenaSlogan { slogan = "Come and try" }).slogan);
        Assert.IsType<UIArenaMainPage>(UIPageManager.Instance.CurPage);
    }

    [Fact]
    public void TheChampionsEntryShowsTheEntrantsAndApplyingIsSent()
    {
        LogIn();
        // The champions main page is opened through its static creator, which queues the first
        // CSMainChampions.
        UIZhengBaMainPage.CreateZhengbaMainPage();
        // The first reply opens the page; its main site tab then queues a second CSMainChampions.
        Answer<CSMainChampions>(new SCMainChampions());
        Assert.IsType<UIZhengBaMainPage>(UIPageManager.Instance.CurPage);
        // The main site tab asks again, and before the start its entry page asks for the entrants.
        Answer<CSMainChampions>(new SCMainChampions());
        // One entrant out of a 64 cap, in a state where applying is still open.
        SCMainChampionsNoStart entrants = new SCMainChampionsNoStart { canApply = ChampionsApplyType.CanApply, curApplyNum = 1, applyMax = 64 };
        entrants.championsPlayers.Add(new ChampionsPlayerInfo { simpleInfo = new PlayerSimpleInfo { playerId = 10002, nickName = "Rival" }, championsRank = 1 });
        Answer<CSMainChampionsNoStart>(entrants);
        // The entry is found in the scene by its type rather than through the page manager.
        UIZhengBaMainArena entry = UnityEngine.Object.FindObjectOfType<UIZhengBaMainArena>();
        // The entrant count label contains curApplyNum, which is 1.
        Assert.Contains("1", entry.m_personNumLab.text);

        // The apply button queues CSApplyChampions. The reply's AlreadyApply is then stored on
        // ChampionsManager.
        entry.OnClickApplyBtn();
        Answer<CSApplyChampions>(new SCApplyChampions { canApply = ChampionsApplyType.AlreadyApply });
        Assert.Equal(ChampionsApplyType.AlreadyApply, ChampionsManager.Instance.ApplyType);
    }

    [Fact]
    public void TheRankingShowsTheLevelListInItsOrder()
    {
        LogIn();
        // Opens the ranking on its team level list, which queues CSGetLevelRankInfo.
        UIRankPage.CreatRankPage(UIRankPage.ShowType.TEAMLEVEL);
        SCGetLevelRankInfo levels = new SCGetLevelRankInfo { myRank = 2 };
        levels.rankInfo.Add(new PlayerRankItem { rank = 1, number = 40, playerInfo = new PlayerSimpleInfo { playerId = 10002, nickName = "Rival", level = 40 } });
        levels.rankInfo.Add(new PlayerRankItem { rank = 2, number = 30, playerInfo = new PlayerSimpleInfo { playerId = 10001, nickName = "Wanderer", level = 30 } });
        // Two rows, rank 1 Rival and rank 2 Wanderer. The page's own rank comes from myRank and
        // not from the rows.
        Answer<CSGetLevelRankInfo>(levels);
        UIRankPage page = Assert.IsType<UIRankPage>(UIPageManager.Instance.CurPage);
        UIRankCell[] cells = page.m_rankCellGrid.GetComponentsInChildren<UIRankCell>();
        // The cells are read in hierarchy order, which follows the order of the reply's rows.
        Assert.Equal(new[] { "Rival", "Wanderer" }, Array.ConvertAll(cells, c => c.m_playerName.text));
        Assert.Equal("2", page.m_myRank.text);
    }

    [Fact]
    public void TheJoinButtonAppliesToItsUnionWhileApplicationsAreLeft()
    {
        // Opened directly with empty arguments, so the fact needs no login or union lookup first.
        UIUnionPage page = UIPageManager.Instance.OpenPage("Union/UIUnionPage", string.Empty) as UIUnionPage;
        SCOpenUnionPage list = new SCOpenUnionPage { totalPage = 1 };
        list.unions.Add(new UnionListInfo { rank = 1, unionId = 7, unionName = "Riverside", memberNum = 3, memberMaxNum = 30, iconId = 2, level = 1 });
        Answer<CSOpenUnionPage>(list);
        UIUnionCell cell = page.grid.GetComponentInChildren<UIUnionCell>();

        // No applications left today: the tip, and nothing is sent.
        cell.ClickJoinBtn();
        // No applications left today, so the cell shows a tip and queues nothing more.
        Answer<CSApplyUnionCount>(new SCApplyUnionCount { count = 0 });
        Assert.Empty(Sent());

        cell.ClickJoinBtn();
        // With 5 applications left, the cell goes on to queue CSSendUnionApply for its union.
        Answer<CSApplyUnionCount>(new SCApplyUnionCount { count = 5 });
        CSSendUnionApply apply = Answer<CSSendUnionApply>(new SCSendUnionApply());
        Assert.Equal(7, apply.UnionId);
        // isCancel 0 marks a new application rather than the withdrawal of one.
        Assert.Equal(0, apply.isCancel);
    }

    [Fact]
    public void TheKingAppointsAPlayerOfHisCountryToAnOffice()
    {
        LogIn();
        // Queues CSMyCountryState. The main page opens once the reply arrives.
        UICountryBattleMain.OpenCountryMainPage();
        PlayerSimpleInfo king = new PlayerSimpleInfo { playerId = 10001, nickName = "Wanderer", countryType = (int)DictCountryEnum.Jin };
        // A governed Jin whose king is the logged-in player, id 10001, so the office cells can
        // appoint.
        MyCountryState governed = new MyCountryState { stateType = MyCountryState.CountryStateType.GOVERNED, governedState = new MyCountryState.GovernedStateInfo { country = (int)DictCountryEnum.Jin, king = king } };
        Answer<CSMyCountryState>(new SCMyCountryState { myCountryState = governed });
        UICountryBattleMain main = Assert.IsType<UICountryBattleMain>(UIPageManager.Instance.CurPage);
        // The TAIFU office cell is picked out of the grid by its OfficialTitle.
        UIOfficialBtnCell office = Array.Find(main.m_grid.GetComponentsInChildren<UIOfficialBtnCell>(), c => c.OfficialTitle == DictCountryTitleEnum.TAIFU);

        office.OnClickOffcicalCell();
        SCGetCanAppointOfficials players = new SCGetCanAppointOfficials();
        players.userList.Add(new PlayerSimpleInfo { playerId = 20011, nickName = "Ilse", level = 18, countryType = (int)DictCountryEnum.Jin });
        // One Jin player can be appointed, so the appoint page gets one cell.
        Answer<CSGetCanAppointOfficials>(players);
        UICountryAppointPage appoint = Assert.IsType<UICountryAppointPage>(UIPageManager.Instance.CurPage);
        appoint.m_Grid.GetComponentInChildren<UICountryAppointCell>().OnClickAppoint();
        // Found in the queue without answering, so the request stays queued for the reply further
        // down.
        CSAppointOrDismissOfficials sent = (CSAppointOrDismissOfficials)Sent().Find(p => p.kBody is CSAppointOrDismissOfficials).kBody;
        Assert.Equal(20011, sent.playerId);
        Assert.Equal((int)DictCountryTitleEnum.TAIFU, sent.officialTitle);

        // The answer closes the appoint page over the main page, whose office shows Ilse.
        governed.governedState.taifu = players.userList[0];
        // The reply's state already holds Ilse as taifu. Handling it closes the appoint page and
        // refreshes the main page's cells.
        Answer<CSAppointOrDismissOfficials>(new SCAppointOrDismissOfficials { myCountryState = governed });
        Assert.Same(main, UIPageManager.Instance.CurPage);
        // The cell is looked up again, because it now shows the refreshed state.
        Assert.Equal("Ilse", Array.Find(main.m_grid.GetComponentsInChildren<UIOfficialBtnCell>(), c => c.OfficialTitle == DictCountryTitleEnum.TAIFU).m_playerName.text);
    }

    [Fact]
    public void ABetOnAnEntrantNamesThatEntrant()
    {
        LogIn();
        // A betting window from 0 to long.MaxValue, so the current time always falls inside it.
        SCMainChampionsNoStart entries = new SCMainChampionsNoStart { canApply = ChampionsApplyType.AlreadyApply, StartGamleTime = 0, EndGamleTime = long.MaxValue };
        UIZhengBaMainPage.CreateZhengbaMainPage();
        // As in the entry test, two CSMainChampions requests come before the entry page's
        // CSMainChampionsNoStart.
        Answer<CSMainChampions>(new SCMainChampions());
        Answer<CSMainChampions>(new SCMainChampions());
        Answer<CSMainChampionsNoStart>(entries);
        UnityEngine.Object.FindObjectOfType<UIZhengBaMainArena>().OnClickBetBtn();
        SCGetChampionsGamble gamble = new SCGetChampionsGamble();
        gamble.gamblePlayerInfo.Add(new CysaVel.PB.ChampionsGamblePlayerInfo { gamblesimpleinfo = new ChampionsGambleSimpleInfo(), playerinfo = new PlayerSimpleInfo { playerId = 10002, nickName = "Rival" } });
        Answer<CSGetChampionsGamble>(gamble);
        Assert.IsType<ChampionGamblePage>(UIPageManager.Instance.CurPage);

        // OnClickNorGamble queues CSChampionsGambleDone for the entrant its cell shows.
        UnityEngine.Object.FindObjectOfType<ChampionGamblePlayerCell>().OnClickNorGamble();
        CSChampionsGambleDone bet = Answer<CSChampionsGambleDone>(new SCChampionsGambleDone { isGamble = true, gamblePlayerid = 10002 });
        Assert.Equal(10002, bet.playerid);
        // isNormal is 0 for this bet.
        Assert.Equal(0, bet.isNormal);
    }

    [Fact]
    public void AVoteGoesToTheCandidateItsCellShows()
    {
        // A candidate comes with his captain hero, made from the hero tables.
        DictDataManager.Instance.Init("Dict/", null);
        // The tables loaded above let the vote cell build the candidate's captain hero, 1001, from
        // his hero list.
        LogIn();
        UICountryBattleMain.OpenCountryMainPage();
        // A participant of Qi with voting open, so the voting button leads to the candidate list.
        MyCountryState election = new MyCountryState { stateType = MyCountryState.CountryStateType.PARTICIPANT, participantState = new MyCountryState.ParticipantStateInfo { country = (int)DictCountryEnum.Qi, canSign = true, canVote = true } };
        Answer<CSMyCountryState>(new SCMyCountryState { myCountryState = election });
        UICountryBattleMain main = Assert.IsType<UICountryBattleMain>(UIPageManager.Instance.CurPage);

        main.OnClickVoting();
        SCGetKingCadidateInfo candidates = new SCGetKingCadidateInfo { cadidateAmount = 1 };
        PlayerSimpleInfo rival = new PlayerSimpleInfo { playerId = 10002, nickName = "Rival", countryType = (int)DictCountryEnum.Qi, captainHeroId = 1001 };
        rival.heros.Add(new InstPlayerHero { playerId = 10002, heroId = 1001, heroLevel = 1, star = 1, heroQualityId = 1 });
        candidates.cadidate.Add(new KingCadidateInfo { playerInfo = rival, voteNum = 3, rank = 1 });
        // One candidate, Rival of Qi, with 3 votes at rank 1.
        Answer<CSGetKingCadidateInfo>(candidates);
        UICountryVotePage vote = Assert.IsType<UICountryVotePage>(UIPageManager.Instance.CurPage);
        vote.m_Grid.GetComponentInChildren<UICountryCandidateCell>().OnClickVote();
        // The vote is read from the queue without an answer. Its playerId is the candidate's id.
        Assert.Equal(10002, ((CSVoteKing)Sent().Find(p => p.kBody is CSVoteKing).kBody).playerId);
    }

    // The player of Jin (the country's reply to the country button) in the union of the given id.
    static void LogInToJin(int unionId)
    {
        // The player's unionId decides whether the country change sees a union member.
        UserManager.Instance.InitPlayer(new SCGetPlayerInfo { playerBaseInfo = new InstPlayer { playerId = 10001, nickName = "Wanderer", level = 30, unionId = unionId }, playerEconomy = new InstPlayerEconomy() });
        UserManager.Instance.CurPlayer.InitTeam(0, new List<BattleHero>(), new List<BattleHero>());
        // A null callback: the reply only sets the country state and opens nothing.
        CountryManager.Instance.GetCountryInfo(null);
        MyCountryState jin = new MyCountryState { stateType = MyCountryState.CountryStateType.PARTICIPANT, participantState = new MyCountryState.ParticipantStateInfo { country = (int)DictCountryEnum.Jin } };
        // A participant state for Jin, with signing and voting left unset.
        Answer<CSMyCountryState>(new SCMyCountryState { myCountryState = jin });
    }

    [Fact]
    public void TheCountryChangeTokenMovesToTheOtherCountryOnceTheUnionIsLeft()
    {
        // Logged in as a member of union 8.
        LogInToJin(8);
        // The bag's use of the token asks what moving to the other country costs, then the page opens.
        UIReChoiceCountry.OpenReChoiceCountryPage();
        // A Jin player's move is costed toward Qi, which is the country left to move to.
        Assert.Equal((int)DictCountryEnum.Qi, Answer<CSGetMigrateCost>(new SCGetMigrateCost()).toCountry);
        UIReChoiceCountry page = Assert.IsType<UIReChoiceCountry>(UIPageManager.Instance.CurPage);
        page.OnClickQi();
        // Confirming opens a yes-or-no box. The move is decided on its yes.
        page.OnClickConfirm();

        // A union's member gets the page's tip, and nothing is sent.
        UnityEngine.Object.FindObjectOfType<YesAndNoBox>().YesClick();
        // While the player is in a union, yes only shows the exitUnion tip and queues nothing.
        Assert.Empty(Sent());
        Assert.Contains(LanguageManager.Instance.GetText("country", "exitUnion"), Tips());

        // Union id 0 leaves the union. The same page is confirmed again.
        UserManager.Instance.CurPlayer.UpdateUnionData(0, 0, string.Empty);
        page.OnClickConfirm();
        UnityEngine.Object.FindObjectOfType<YesAndNoBox>().YesClick();
        Assert.Equal((int)DictCountryEnum.Qi, Answer<CSMigrateCountry>(new SCMigrateCountry()).toCountry);
        // After the move, a one-button box asks the player to log in again.
        Assert.Equal(LanguageManager.Instance.GetText("country", "reChoiceCountryNeedReLogin"), UnityEngine.Object.FindObjectOfType<OneButtonBox>().m_Content.text);
    }

    [Fact]
    public void TheCountryChangeTokenInATeamLeavesTheTeamFirstAndNeverAUnion()
    {
        LogInToJin(8);
        // A team record with an id puts the player in a team.
        TeamManager.Instance.OnTeamInfoChangeRecv(new SCSceneTeamInfoChange { teamId = "t1" });
        UIReChoiceCountry.OpenReChoiceCountryPage();
        Answer<CSGetMigrateCost>(new SCGetMigrateCost());
        UIReChoiceCountry page = Assert.IsType<UIReChoiceCountry>(UIPageManager.Instance.CurPage);
        page.OnClickQi();

        // A union's member in a team gets the page's tip; leaving the team later sends nothing.
        page.OnClickConfirm();
        UnityEngine.Object.FindObjectOfType<YesAndNoBox>().YesClick();
        // Leaving the team while still in a union queues nothing either.
        TeamManager.Instance.OnRecvQuitTeam(new SCQuitSceneTeam());
        Assert.Empty(Sent());

        // Out of the union but in a team: the move is asked for once the gateway reports the team left.
        UserManager.Instance.CurPlayer.UpdateUnionData(0, 0, string.Empty);
        // Out of the union but back in a team: yes waits for the team to be left.
        TeamManager.Instance.OnTeamInfoChangeRecv(new SCSceneTeamInfoChange { teamId = "t1" });
        page.OnClickConfirm();
        UnityEngine.Object.FindObjectOfType<YesAndNoBox>().YesClick();
        // Nothing is queued until the gateway reports the team quit.
        Assert.Empty(Sent());
        TeamManager.Instance.OnRecvQuitTeam(new SCQuitSceneTeam());
        // The quit report queues the move to Qi.
        Assert.Equal((int)DictCountryEnum.Qi, Answer<CSMigrateCountry>(new SCMigrateCountry()).toCountry);
    }

    [Fact]
    public void TheStateWarPageShowsTheEntriesLeftAndGoesOnToTheDifficulty()
    {
        // Without a country: only the tip.
        LogIn();
        // A player with no country gets only a tip, and the state war page never opens.
        PlayMethodCell.OpenStateWarMethod();
        Assert.Null(UIPageManager.Instance.GetPage<UIStateWarPage>());

        LogInToJin(0);
        // As a Jin participant the page opens and queues CSBloodBattleInfo.
        PlayMethodCell.OpenStateWarMethod();
        UIStateWarPage page = UIPageManager.Instance.GetPage<UIStateWarPage>();
        Answer<CSBloodBattleInfo>(new SCBloodBattleInfo { dailyCanUseTimes = 2, dailyMaxTimes = 3 });
        // The label ends with uses left over the daily maximum: 2/3.
        Assert.EndsWith("2/3", page.m_timeLab.text);
        page.OnClickOkBtn();
        // OK moves the difficulty panel to the origin, so it comes into view.
        Assert.Equal(Vector3.zero, page.m_secondPage.transform.localPosition);
    }

    [Fact]
    public void TheCountryWarPageOpensWhileTheWarIsOnAndShowsTheFlags()
    {
        LogInToJin(0);
        // The page opens from the MMO battle type.
        SceneManager.Instance.battleType = DictBattleTypeEnum.MMO;
        // A war that is over: only the tip.
        GuoZhanMgr.Inst.m_warData = new CountryWarData { startTime = ServerTimerTool.ServerUtcNow - 7200000, endTime = ServerTimerTool.ServerUtcNow - 3600000 };
        // The war ended 3600000 before now, in ServerUtcNow's units, so only a tip shows and no
        // page opens.
        UII_RightUpPart.OpenGuozhanPageFromOutside();
        Assert.Null(UIPageManager.Instance.GetPage<UIGuoZhanInfoPage>());

        // Started 60000 before now and ends 3600000 after, so the page opens.
        GuoZhanMgr.Inst.m_warData = new CountryWarData { startTime = ServerTimerTool.ServerUtcNow - 60000, endTime = ServerTimerTool.ServerUtcNow + 3600000 };
        UII_RightUpPart.OpenGuozhanPageFromOutside();
        UIGuoZhanInfoPage page = UIPageManager.Instance.GetPage<UIGuoZhanInfoPage>();
        new SCWarSituationHandler().Execute(new SCWarSituation { offCountry = 2, mainFlagBeLong = 1, offFlagNum = 1, defFlagNum = 2, mainFlagCurHP = 500, mainFlagFullHP = 1000 });
        // The main flag's health of 500 out of 1000 shows as 50%.
        Assert.Equal("50%", page.m_labBloodPorgress.text);
        // The main flag label ends with defFlagNum, which is 2.
        Assert.EndsWith("2", page.m_labMainFalg.text);
    }

    // In the points rounds the schedule's line-up button opens the team change; a hero dragged onto
    // another swaps the two, and the save sends the heroes at their new places.
    [Fact]
    public void TheTeamChangeSavesTheHeroesAtThePlacesTheyWereDraggedTo()
    {
        LogIn();
        // Releasing, pre-initialising and then initialising DictDataManager rereads every table
        // from the copy.
        DictDataManager.Release();   // the heroes are read from the tables
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        // Opens the change for player 10001 in the JiFenSaiTwo points round.
        UIZhengbaDragChangeTeamPage.OpenBuZhengChangePage(10001, (int)Battle.ChampionsFightType.JiFenSaiTwo);
        SCRequestChampionsZhenRong team = new SCRequestChampionsZhenRong { player = new PlayerSimpleInfo { playerId = 10001, nickName = "Wanderer" }, step = 2, noChangeTime = long.MaxValue };
        foreach (int hero in new[] { 1001, 1002 })
            team.jiFenZhenRongHeros.Add(new CysaVel.PB.ChampionsZhenRongHeroInfo { postTyp = (ChampionsZhenRongPostType)(hero - 1000), canChange = 1, playerHero = new InstPlayerHero { playerId = 10001, heroId = hero, heroLevel = 1, star = 1, heroQualityId = 1 } });
        Answer<CSRequestChampionsZhenRong>(team);
        List<UIZhengBaHeroIcon> icons = new List<UIZhengBaHeroIcon>(UnityEngine.Object.FindObjectsOfType<UIZhengBaHeroIcon>());
        // The two icons are picked out by the post each one shows.
        UIZhengBaHeroIcon first = icons.Find(i => i.HeroPosType == 1), second = icons.Find(i => i.HeroPosType == 2);

        // Press and drag reach the icon's handlers by message. DontRequireReceiver skips any that
        // have none.
        first.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        first.gameObject.SendMessage("OnDrag", new Vector2(200, 0), SendMessageOptions.DontRequireReceiver);
        // OnDragDropRelease is reached through reflection with the second icon's object as the
        // drop target.
        Call(first, "OnDragDropRelease", second.gameObject);   // let go over the second hero
        UnityEngine.Object.FindObjectOfType<UIZhengBaChangeTeam>().OnClickSaveTeam();

        CSSaveChampionsZhenRong save = Answer<CSSaveChampionsZhenRong>(new SCSaveChampionsZhenRong());
        // After the swap, OnePost holds 1002 and TwoPost holds 1001.
        Assert.Equal(1002, save.zhenRongHeros.Find(h => h.postTyp == ChampionsZhenRongPostType.OnePost).heroId);
        Assert.Equal(1001, save.zhenRongHeros.Find(h => h.postTyp == ChampionsZhenRongPostType.TwoPost).heroId);
    }

    // In the knock-out the team change pairs the heroes; with an even count the last pair is split, the last
    // hero the substitute, so the save sends every hero.
    [Fact]
    public void TheKnockOutTeamChangeSavesEachHeroOfAnEvenTeam()
    {
        LogIn();
        DictDataManager.Release();   // the heroes are read from the tables
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        // The BaQiangSai knock-out, with the same two heroes.
        UIZhengbaDragChangeTeamPage.OpenBuZhengChangePage(10001, (int)Battle.ChampionsFightType.BaQiangSai);
        SCRequestChampionsZhenRong team = new SCRequestChampionsZhenRong { player = new PlayerSimpleInfo { playerId = 10001, nickName = "Wanderer" }, step = 8, noChangeTime = long.MaxValue };
        foreach (int hero in new[] { 1001, 1002 })
            team.jiFenZhenRongHeros.Add(new CysaVel.PB.ChampionsZhenRongHeroInfo { postTyp = (ChampionsZhenRongPostType)(hero - 1000), canChange = 1, playerHero = new InstPlayerHero { playerId = 10001, heroId = hero, heroLevel = 1, star = 1, heroQualityId = 1 } });
        Answer<CSRequestChampionsZhenRong>(team);
        UnityEngine.Object.FindObjectOfType<UIZhengBaChangeTeam>().OnClickSaveTeam();

        CSSaveChampionsZhenRong save = Answer<CSSaveChampionsZhenRong>(new SCSaveChampionsZhenRong());
        // Saved without a drag, both heroes go out in their posts' order, 1001 then 1002.
        Assert.Equal(new List<int> { 1001, 1002 }, save.zhenRongHeros.ConvertAll(h => h.heroId));
    }

    // A champions team save, its first post's hero of the given level, answered as the server does.
    static void SaveTeam(int level)
    {
        // Queues a save with no heroes and no callback. The reply alone decides what
        // ChampionsManager keeps.
        ChampionsManager.Instance.SaveChampionsZhenRong(new List<CysaVel.ChapionsHero>(), null);
        SCSaveChampionsZhenRong saved = new SCSaveChampionsZhenRong();
        // The reply puts hero 1002 at the given level in the first post.
        saved.jiFenZhenRongHeros.Add(new CysaVel.PB.ChampionsZhenRongHeroInfo { postTyp = ChampionsZhenRongPostType.OnePost, playerHero = new InstPlayerHero { playerId = 10001, heroId = 1002, heroLevel = level, star = 1, heroQualityId = 1 } });
        Answer<CSSaveChampionsZhenRong>(saved);
    }

    // Before the points rounds the schedule holds a card with no fight yet: it names the game of no fight (the
    // fight names' type 0), its own heroes' button asks for the team, and a team saved meanwhile shows on it.
    [Fact]
    public void TheScheduleCardBeforeTheStartNamesItsGameAndTakesTheTeamSaved()
    {
        // One fight name row: id 1, type 0, then the name and a second text.
        Write("Dict/fight_name.txt", "1\t0\tPoints rounds\tSoon\n");
        DictDataManager.Release();   // the names and the heroes are read from the tables
        DictDataManager.Instance.PreInit();
        DictDataManager.Instance.Init("Dict/", null);
        LogIn();
        // A team with a level 5 hero is saved before the schedule opens.
        SaveTeam(5);
        ChampionsManager.Instance.RequestEnterChampions(null);
        // Already applied, with fights that never end, so the schedule can open.
        Answer<CSMainChampions>(new SCMainChampions { applyType = ChampionsApplyType.AlreadyApply, fightEndTime = long.MaxValue });
        UIMySchedule.OpenPage(new GameObject("Screen"));
        // Start an hour ahead, so the points rounds have not begun and the card has no fight yet.
        Answer<CSSelfChampionsSaiCheng>(new SCSelfChampionsSaiCheng { startTime = ServerTimerTool.ServerUtcNow + 3600000 });
        // The card with no fight is the one with ItemType 2.
        UIMyScheduleFightingItem card = Array.Find(UnityEngine.Object.FindObjectsOfType<UIMyScheduleFightingItem>(), c => c.ItemType == 2);
        Assert.Equal("Points rounds", card.m_lbGameName.text);

        card.OnBtnViewTeamSelf();
        // The team request for the card carries stepType 0.
        Assert.Equal(0, Answer<CSRequestChampionsZhenRong>(new SCRequestChampionsZhenRong { player = new PlayerSimpleInfo { playerId = 10001 } }).stepType);
        SaveTeam(7);
        // The team saved at level 7 replaces the level 5 team on the card, and one hero icon shows
        // it.
        Assert.Equal("7", Assert.Single(card.m_gridLeft.GetComponentsInChildren<HeroIcon>()).m_level.text);
    }

    [Fact]
    public void TheBoxOfNoCountryLeavesTheChoiceToTheSystem()
    {
        LogIn();
        // Opened straight with the ZhongLi type. That choice is left to the system.
        UICountryChoseTipBox box = (UICountryChoseTipBox)UIPageManager.Instance.OpenPage("CountryBattle/UICountryChoseTipBox", "type=" + (int)DictCountryEnum.ZhongLi, true);
        Assert.Equal(LanguageManager.Instance.GetText("country", "choseCountryCannotChangeBySystem"), box.m_TipLb1.text);
        box.OnClickConfirm();
        // Confirming queues exactly one request, a CSChooseCountryBySystem.
        Assert.IsType<CSChooseCountryBySystem>(Assert.Single(Sent()).kBody);
    }
}
