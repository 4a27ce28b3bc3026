using System;
using System.IO;
using CysaVel;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The tutorial battle, entered as the login stage enters it after the version check,
// runs on the battle engine to its end and goes back to the login stage.
public class GuideBattleTests
{
    static string ShippedData()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string data = Path.Combine(dir.FullName, "002_CysaVel", "data");
            if (Directory.Exists(data)) return data;
        }
        throw new DirectoryNotFoundException("002_CysaVel/data");
    }

    [Fact]
    public void TheTutorialBattleRunsToItsEndAndGoesBackToTheLoginStage()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-guide-" + Guid.NewGuid().ToString("N"));
        Copy(ShippedData(), folder);
        Reset.To(folder);
        try
        {
            GameObject mainGo = new GameObject("Main");
            mainGo.SetActive(false);
            GameObject anchor = new GameObject("ComponentAnchor");
            mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = anchor;
            mainGo.SetActive(true);
            for (int i = 0; i < 300 && !(LoginManager.Instance.CurState is LoginState_ResPrepare); i++) StandInHost.RunFrame(1f / 30f);
            // What the version check does before it hands on to the tutorial: the tables, then PreBattle.
            DictDataManager.Release();
            DictCommonAttributeManager.Release();
            DictDataManager.Instance.Init("Dict/", null);
            DictCommonAttributeManager.Instance.Load(string.Empty, null, true);
            LoginManager.Instance.ChangeState(LoginStateEnum.PreBattle);
            bool entered = false, won = false;
            for (int i = 0; i < 30 * 300 && !(entered && StageMgr.Inst().GetCurStageType() == EStageType.eStageLogin && !StageMgr.Inst().IsLoading()); i++)
            {
                StandInHost.RunFrame(1f / 30f);
                if (StageMgr.Inst().GetCurStageType() != EStageType.eStageNewGuideBattle) continue;
                entered = true;
                won |= SceneManager.Instance.m_battleEngine.pveOver && SceneManager.Instance.m_battleEngine.isWin;
            }
            // The engine played the fight to a win, and its end took the flow back to the login stage's
            // account login; the device is marked so the next start skips the tutorial.
            Assert.True(entered && won);
            Assert.Equal(EStageType.eStageLogin, StageMgr.Inst().GetCurStageType());
            Assert.IsType<LoginState_AccountLogin>(LoginManager.Instance.CurState);
            Assert.Equal(1, PlayerPrefs.GetInt("PRE_BATTLE_FLAG", 0));
            // Entered again on this device, PreBattle goes straight on to the account login.
            // PreBattle enters on the first frame and hands on to the account login on the next.
            LoginManager.Instance.ChangeState(LoginStateEnum.PreBattle);
            StandInHost.RunFrame(1f / 30f);
            StandInHost.RunFrame(1f / 30f);
            Assert.IsType<LoginState_AccountLogin>(LoginManager.Instance.CurState);
            Assert.Equal(EStageType.eStageLogin, StageMgr.Inst().GetCurStageType());
        }
        finally
        {
            Reset.To(oldFolder);
        }
    }
}
