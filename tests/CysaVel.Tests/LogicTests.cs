using System;
using System.IO;
using System.Security.Cryptography;
using CysaVel;
using UnityEngine;
using Xunit;

// A rule of the log front end, of the object pool, of a timer, and of the asset-version check.
public class LogicTests : IDisposable
{
    readonly string m_oldFolder = StandInHost.DataFolder;

    public void Dispose()
    {
        Reset.To(m_oldFolder);
    }

    static string NewDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "cysavel-logic-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Reset.To(dir);
        return dir;
    }

    [Fact]
    public void LogFrontEndDropsEntriesBelowTheLevelAndAssertGivesTheFlagBack()
    {
        NewDataFolder();
        UniLoggerContainer none = new UniLoggerContainer();
        Assert.Equal(ELogLevel.eNone, none.logLevel);

        ILoggerContainer log = LogFact.Inst();
        log.Shutdown();
        log.Start();                     // reopens the log file under this test's data folder
        string logFile = Path.Combine(Application.persistentDataPath, "Log", "GameLog.txt");
        log.SetLogMedia((int)ELogMedia.eLogFile);
        log.SetLogLevel((int)(ELogLevel.eError | ELogLevel.eException));
        Assert.Equal(ELogLevel.eError | ELogLevel.eException, log.logLevel);
        log.LogMsg("message-below-level");
        log.LogError("error-at-level");
        Assert.False(log.Assert(false, "assert-failed-here"));
        Assert.True(log.Assert(true, "assert-held"));
        log.SetLogLevel();
        log.SetLogMedia();
        log.Shutdown();
        string file = File.ReadAllText(logFile);
        log.Start();
        Assert.DoesNotContain("message-below-level", file);
        Assert.Contains("error-at-level", file);
        Assert.Contains("assert-failed-here", file);
        Assert.DoesNotContain("assert-held", file);
    }

    // A pooled type whose instances are all equal, by value.
    class Pooled
    {
        public override bool Equals(object other) { return other is Pooled; }
        public override int GetHashCode() { return 1; }
    }

    // Two equal instances spawned at once are two, and the one given back is the one spawned again.
    [Fact]
    public void MemPoolKeepsTwoEqualInstancesApartAndSpawnsTheOneGivenBack()
    {
        Pooled first = MemPool.Inst.New<Pooled>();
        Pooled second = MemPool.Inst.New<Pooled>();
        Assert.NotSame(first, second);
        Pooled back = second;
        MemPool.Inst.Delete(ref second);
        Assert.Null(second);
        Assert.Same(back, MemPool.Inst.New<Pooled>());
    }

    [Fact]
    public void TimerHasA100msFloorStartsTickingTheFrameAfterCreationAndFiresOnce()
    {
        NewDataFolder();
        TimerMgr timers = new TimerMgr();
        int fired = 0;
        int id = timers.CreateAndStart(30, s => fired++, false, true);

        StandInHost.RunFrame(0.05f);
        timers.Update();                 // the new timer joins at the end of this frame
        StandInHost.RunFrame(0.05f);
        timers.Update();                 // 50 ms: under the 100 ms floor
        Assert.Equal(0, fired);
        Assert.True(timers.IsRunning(id));

        StandInHost.RunFrame(0.05f);
        timers.Update();                 // 100 ms: fires, and a one-shot stops
        Assert.Equal(1, fired);
        Assert.False(timers.IsRunning(id));

        StandInHost.RunFrame(0.2f);
        timers.Update();
        Assert.Equal(1, fired);
        Assert.Equal(0, timers.GetTimePassed(id)); // removed: no live timer under this id
    }

    [Fact]
    public void AssetVersionCheckReadsTheLocalManifestAndSkipsFilesThatMatchIt()
    {
        NewDataFolder();
        string root = Application.persistentDataPath;
        byte[] bytes = new byte[] { 1, 2, 3, 4, 5 };
        File.WriteAllBytes(Path.Combine(root, "ui.ab"), bytes);
        string md5;
        using (MD5 m = MD5.Create())
            md5 = BitConverter.ToString(m.ComputeHash(bytes)).Replace("-", "").ToLowerInvariant();
        File.WriteAllText(Path.Combine(root, AssetUpdateManager.manifestFileName),
            "42\nui.ab\t" + md5 + "\t5\t0\nmodel.ab\t" + md5 + "\t9\t0\nexpand.ab\t" + md5 + "\t7\t2\n");

        AssetUpdateManager updater = new GameObject("AssetUpdateManager").AddComponent<AssetUpdateManager>();
        Assert.Equal(42, updater.GetResVersion());

        AssetFileTool manifest = AssetFileTool.LoadFromFile(Path.Combine(root, AssetUpdateManager.manifestFileName));
        Assert.False(updater.CheckIfDownload(manifest.assetCells["ui.ab"]));     // same size and md5
        Assert.True(updater.CheckIfDownload(manifest.assetCells["model.ab"]));   // missing file
        Assert.False(updater.CheckIfDownload(manifest.assetCells["expand.ab"])); // an expansion pack's

        File.WriteAllBytes(Path.Combine(root, "ui.ab"), new byte[] { 9, 9, 9, 9, 9 });
        Assert.True(updater.CheckIfDownload(manifest.assetCells["ui.ab"]));      // same size, other md5
    }
}
