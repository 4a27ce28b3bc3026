using System;
using System.IO;
using AssetLoad;
using UnityEngine;
using Xunit;
using static Harness;

// Issue #16: the login stage's resource step (LoginState_ResPrepare, then the table load that follows the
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
            for (int i = 0; i < 300 && !AssetBundleManager.Instance.IsInitialized; i++) StandInHost.RunFrame(1f / 30f);
            Assert.True(AssetBundleManager.Instance.IsInitialized);

            DictDataManager.Release();
            DictDataManager.Instance.PreInit();
            bool allLoaded = false;
            DictDataManager.Instance.Init("Dict/", () => allLoaded = true);
            Assert.True(allLoaded);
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
}
