/*
 * Exercises the asset loading layer on copied or purpose-made data. The first test waits for
 * AssetBundleManager to initialize and then reloads every dictionary table with standard error
 * captured, so any logged error fails it. The second test checks ResourceManager's reference
 * counting with one tiny text resource. Both switch the host's folder with Reset.To and, in
 * finally, restore it and delete their folder even when an assert fails.
 */
using System;
using System.IO;
using AssetLoad;
using UnityEngine;
using Xunit;
using static Harness;

// The login stage's resource step (LoginState_ResPrepare, then the table load that follows the
// version check) on the data that ships beside the code.
public class ResourceTests
{
    [Fact]
    public void ResourceStepReadsBothManifestsAndLoadsEveryTable()
    {
        DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "002_CysaVel", "data"))) root = root.Parent;
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-res-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(root.FullName, "002_CysaVel", "data"), folder);
        Reset.To(folder);
        StringWriter errors = new StringWriter();
        TextWriter oldError = Console.Error;
        Console.SetError(errors);
        try
        {
            AssetBundleManager.Instance.Initialize();
            // Initialization finishes over frames, and 300 frames bound the wait.
            for (int i = 0; i < 300 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
            Assert.True(AssetBundleManager.Instance.IsInitialized);

            // Release drops the singleton, so PreInit and Init run on a fresh instance instead of
            // on tables that earlier tests loaded.
            DictDataManager.Release();
            DictDataManager.Instance.PreInit();
            bool allLoaded = false;
            DictDataManager.Instance.Init("Dict/", () => allLoaded = true);
            // Init completes synchronously here: the flag is checked right after the call, with no
            // frames run.
            Assert.True(allLoaded);
            // Any text written to standard error during loading fails the test.
            Assert.Equal("", errors.ToString());
            // A loading tip is a key of the text tables, shown as its text.
            Assert.DoesNotContain("|", CysaVel.UI.UICommon.GetRandLoadingTips());
        }
        finally
        {
            Console.SetError(oldError);
            Reset.To(oldFolder);
            Directory.Delete(folder, true);
        }
    }

    // Two requests for one asset while its load runs hold it twice: the first release leaves it loaded.
    [Fact]
    public void TwoRequestsDuringOneLoadKeepTheAssetUntilBothRelease()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-res-" + Guid.NewGuid().ToString("N"));
        // The only resource in the folder, loaded below as "Dict/one".
        Directory.CreateDirectory(Path.Combine(folder, "Resources", "Dict"));
        File.WriteAllText(Path.Combine(folder, "Resources", "Dict", "one.txt"), "1\n");
        Reset.To(folder);
        try
        {
            int done = 0;
            // Both requests are made before any frame runs, so the second arrives while the first
            // load is still under way.
            ResourceManager.Instance.LoadResourceAsync("Dict/one", (path, asset) => done++);
            ResourceManager.Instance.LoadResourceAsync("Dict/one", (path, asset) => done++);
            for (int i = 0; i < 300 && done < 2; i++) StandInHost.RunFrame(1f / 30f);
            Assert.Equal(2, done);

            ResourceManager.Instance.UnloadResource("Dict/one");
            // After one release the second hold keeps the asset.
            Assert.NotNull(ResourceManager.Instance.GetResource("Dict/one"));
            ResourceManager.Instance.UnloadResource("Dict/one");
            Assert.Null(ResourceManager.Instance.GetResource("Dict/one"));
        }
        finally
        {
            Reset.To(oldFolder);
            Directory.Delete(folder, true);
        }
    }
}
