// Unity's part and no more: the scene's `Main` object with its CysaVel.Main component (and the
// component anchor its m_GameCptAhrObj points at), then Awake, Start and Update frames, then quit.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30f;

    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 300;

        GameObject mainGo = new GameObject("Main");
        mainGo.SetActive(false);
        GameObject anchor = new GameObject("ComponentAnchor");
        CysaVel.Main main = mainGo.AddComponent<CysaVel.Main>();
        main.m_GameCptAhrObj = anchor;
        mainGo.SetActive(true);

        int run = 0;
        while (run < frames && !StandInHost.QuitRequested)
        {
            StandInHost.RunFrame(FrameTime);
            run++;
        }
        Console.WriteLine("player: " + run + " frames run, quitting");
        StandInHost.Quit();
        Console.WriteLine("player: quit");
        // The player's process ends here, as Unity's does, whatever threads the game left running.
        Environment.Exit(0);
        return 0;
    }
}
