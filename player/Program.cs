// Unity's part and no more: the scene's `Main` object with its CysaVel.Main component (and the
// component anchor its m_GameCptAhrObj points at), then Awake, Start and Update frames, then quit.
// One frame each 1/30 s of real time. Command line: player.exe [frames] [steps file]; the steps file holds the user's taps and typing (Steps.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30f;

    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 300;
        List<Step> steps = args.Length > 1 ? Steps.Read(args[1]) : new List<Step>();
        PageLog.Listen();

        GameObject mainGo = new GameObject("Main");
        mainGo.SetActive(false);
        GameObject anchor = new GameObject("ComponentAnchor");
        CysaVel.Main main = mainGo.AddComponent<CysaVel.Main>();
        main.m_GameCptAhrObj = anchor;
        mainGo.SetActive(true);

        int run = 0;
        int next = 0;
        // Frames keep Unity's real-time pace, so what the server and the threads answer arrives on the frame it would.
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        while (run < frames && !StandInHost.QuitRequested)
        {
            PageLog.Frame = run;
            for (; next < steps.Count && steps[next].frame <= run; next++) Steps.Play(steps[next]);
            PageLog.Frame = run + 1;
            StandInHost.RunFrame(FrameTime);
            run++;
            PageLog.Check();
            PageLog.Listen();
            int ahead = (int)(run * FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) System.Threading.Thread.Sleep(ahead);
        }
        if (next < steps.Count) Console.WriteLine("player: " + (steps.Count - next) + " steps not played");
        Console.WriteLine("player: " + run + " frames run, quitting");
        StandInHost.Quit();
        Console.WriteLine("player: quit");
        // The player's process ends here, as Unity's does, whatever threads the game left running.
        Environment.Exit(0);
        return 0;
    }
}
