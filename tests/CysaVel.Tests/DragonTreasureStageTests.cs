using Battle;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;
using Xunit;

// The dragon treasure, which the server runs: the entry check's yes (the treasure page's enter button)
// leaves the town for the treasure's layer; once it is loaded the stage asks the server to enter, the server's
// answer brings the players, and the layer's info opens the treasure's battle page; at the layer's end the client
// asks for the next layer, and the server's no (the town's scene) takes it back to the town.
public class DragonTreasureStageTests
{
    [Fact]
    public void ATreasureLayerIsEnteredWithItsPlayersAndItsEndGoesBackToTheTown()
    {
        string oldFolder = StandInHost.DataFolder;
        BattleStageTests.Server server = new BattleStageTests.Server(request => new ErrorMessage { code = -1 });
        try
        {
            BattleStageTests.Start(server);
            SceneCameraMgr.Instance.LoadPluginCamera();
            SceneCameraMgr.Instance.LoadCommonCamera();
            // The check's answer to the page's enter button, and the gateway's answer to the town's leave.
            SCCheckEnterDragonTreasureSceneHandler.m_checkEnterType = SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_MMO;
            SCCheckEnterDragonTreasureScene yes = new SCCheckEnterDragonTreasureScene { canEnter = true, sceneType = 601, lineId = 1 };
            new SCCheckEnterDragonTreasureSceneHandler().Execute(yes);
            SceneManager.Instance.OnCheckEnterDragonTreasure(yes, true);
            new SCLeaveSceneHandler().Execute(new SCLeaveScene());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageDragonTreasure && !StageMgr.Inst().IsLoading());
            Assert.Equal(EStageType.eStageDragonTreasure, StageMgr.Inst().GetCurStageType());
            Assert.Equal("longzhu", DragonTreasureManager.Instance.SceneResId);
            BattleStageTests.Frames(() => false, 30);
            SCEnterDragonTreasureScene enter = new SCEnterDragonTreasureScene { sceneInfo = new SceneInfo { sceneType = 601, lineId = 1 } };
            enter.sceneInfo.players.Add(RexueStageTests.Fighter(10001, "tester", 1001, 0));
            enter.sceneInfo.players.Add(RexueStageTests.Fighter(20001, "Bruno", 1002, 4));
            new SCEnterDragonTreasureSceneHandler().Execute(enter);
            // The layer's info, the answer to the request the enter made.
            ((ViewDragonTreasureManager)SceneManager.Instance.m_battleView.viewBattleTypeInterface).OnRecvLayerInfo(new SCGetDragonTreasureCurLayerInfo { layerIndex = 1, sceneId = 601 }, true);
            BattleStageTests.Frames(() => false, 60);
            Assert.NotNull(UIPageManager.Instance.GetPage("Home/UIDragonTreasureBattlePage"));
            Assert.Equal(2, SceneManager.Instance.m_battleEngine.roomData.OrderUpdateHeros.Count);
            // The layer's end, the next layer's check refused with the town's scene, and the gateway's answer to the leave.
            new SCDragonTreasureStartCDHandler().Execute(new SCDragonTreasureStartCD { type = DragTreasureCDType.LAYER_END, seconds = 0 });
            SceneManager.Instance.OnCheckEnterDragonTreasure(new SCCheckEnterDragonTreasureScene { canEnter = false, sceneType = 100 }, true);
            new SCLeaveDragonTreasureHandler().Execute(new SCLeaveDragonTreasure());
            BattleStageTests.Frames(() => StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle);
            Assert.Equal(EStageType.eStageMMoBattle, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            server.Dispose();
            BattleStageTests.Stop(oldFolder);
            DragonTreasureManager.Release();
        }
    }
}
