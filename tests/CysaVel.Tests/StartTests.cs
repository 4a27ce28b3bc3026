/*
 * Starts Main in a copy of the shipped data and, after thirty frames, checks that the stage
 * manager is in the login stage and that the loading page shows the app and build version.
 * ShippedData walks up from the test binary to the first folder holding 002_CysaVel/data and
 * throws if none has it.
 */
using System;
using System.IO;
using CysaVel;
using CysaVel.UI;
using UnityEngine;
using Xunit;
using static Harness;

// The start as the host program does it, on the data that ships beside the code.
public class StartTests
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
    public void MainEntersTheLoginStageAndOpensTheLoadingPageWithItsVersion()
    {
        string oldFolder = StandInHost.DataFolder;
        string folder = Path.Combine(Path.GetTempPath(), "cysavel-start-" + Guid.NewGuid().ToString("N"));
        Copy(ShippedData(), folder);
        Reset.To(folder);
        try
        {
            GameObject mainGo = new GameObject("Main");
            // Main stays inactive until its anchor is assigned, so its start-up sees the anchor.
            mainGo.SetActive(false);
            GameObject anchor = new GameObject("ComponentAnchor");
            mainGo.AddComponent<CysaVel.Main>().m_GameCptAhrObj = anchor;
            mainGo.SetActive(true);
            // Thirty frames of 1/30 s let start-up reach the login stage and open its page.
            for (int i = 0; i < 30; i++) StandInHost.RunFrame(1f / 30f);

            Assert.Equal(EStageType.eStageLogin, StageMgr.Inst().GetCurStageType());
            UILoginLoadingPage page = Assert.IsType<UILoginLoadingPage>(UIPageManager.Instance.CurPage);
            // EndsWith allows any label text before the version and build.
            Assert.EndsWith(VersionConfig.appVersion + " build:" + VersionConfig.buildVersion, page.m_appVersion.text);
        }
        finally
        {
            // Restored in finally, so a failed assert still puts the earlier folder back.
            Reset.To(oldFolder);
        }
    }
}
