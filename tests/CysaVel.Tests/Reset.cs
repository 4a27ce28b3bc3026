using System.Reflection;
using Battle;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

// All tests run in one process, and what a run of the game leaves stays there for the next test: the engine
// stand-in's objects and its work waiting for the frame's end, its PlayerPrefs (read once, from the data folder
// of the first use), and the game's singletons. A test that runs the game's code calls Reset.To(its own folder)
// before it starts and Reset.To(the folder it found) in its finally or Dispose.
static class Reset
{
    public static void To(string folder)
    {
        // The game quits as the host quits it; a scene load or an SDK answer still waiting for the frame's end
        // then finds no object.
        UIPageManager.Release();
        StandInHost.Quit();
        StandInHost.RunFrame(0f);
        // The singletons that the program itself releases (the relogin, the version check), and the tables'.
        NetManager.ResetNet();
        SceneManager.Instance = null;
        ArenaManager.Release();
        DictDataManager.Release();
        DictCommonAttributeManager.Release();
        // It keeps the file it loaded, and skips loading it again without calling back.
        DictHeroGatherAttriDataManager.Release();
        LoginManager.Release();
        LoginUIManager.Release();
        EditorAccount.Release();
        UserManager.Release();
        PlatformSDK.Release();
        // Leaving the version check turns the game's log off, as its release build does.
        Debug.logger.logEnabled = true;
        StandInHost.DataFolder = folder;
        // Read again from this folder's playerprefs.txt: without one, a new device's.
        typeof(PlayerPrefs).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
