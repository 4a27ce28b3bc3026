// The player's log of the pages that open and close. It hears the game's page events (SceneEventManager,
// which the game keeps inside its own assembly, so it is reached by reflection); a page that the page manager
// closes without its close event (as when it closes them all) is logged at the end of the frame, and so is each
// new tip (a PopMsgBox: the code's own refusals and notices) with its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

static class PageLog
{
    const BindingFlags Hidden = BindingFlags.Static | BindingFlags.NonPublic;
    static readonly Type s_manager = typeof(SceneEvent).Assembly.GetType("CysaVel.SceneEventManager");
    static readonly Delegate s_handler = Delegate.CreateDelegate(s_manager.GetNestedType("EventHandler"), typeof(PageLog).GetMethod("OnEvent", Hidden));
    static readonly List<string> s_open = new List<string>();
    static readonly List<int> s_tips = new List<int>();

    public static int Frame;

    // Registers the handler where it is not registered (the game's SceneEventManager.Release drops them all).
    public static void Listen()
    {
        IDictionary handlers = (IDictionary)s_manager.GetField("eventHandlers", Hidden).GetValue(null);
        foreach (SceneEvent.Type type in new[] { SceneEvent.Type.SEvt_UI_Page_Open, SceneEvent.Type.SEvt_UI_Page_Close })
        {
            Delegate d = handlers.Contains(type) ? (Delegate)handlers[type] : null;
            if (d == null || Array.IndexOf(d.GetInvocationList(), s_handler) < 0)
                s_manager.GetMethod("Register").Invoke(null, new object[] { type, s_handler });
        }
    }

    static void OnEvent(SceneEvent evt)
    {
        SEvt_UI_Page_Open open = evt as SEvt_UI_Page_Open;
        if (open != null)
        {
            s_open.Add(open.pageName);
            Log("page open " + open.pageName);
        }
        SEvt_UI_Page_Close close = evt as SEvt_UI_Page_Close;
        if (close != null && close.page != null && !close.page.IsOpen()) Closed(close.page.Name);
    }

    // Logs the pages logged open that are open no more, and the new tips.
    public static void Check()
    {
        List<string> showing = new List<string>();
        foreach (UIPage page in Resources.FindObjectsOfTypeAll<UIPage>())
            if (page != null && page.IsOpen()) showing.Add(page.Name);
        foreach (string name in s_open.ToArray())
            if (!showing.Contains(name)) Closed(name);
        foreach (PopMsgBox box in Resources.FindObjectsOfTypeAll<PopMsgBox>())
            if (box != null && box.m_Content != null && !s_tips.Contains(box.GetInstanceID()))
            {
                s_tips.Add(box.GetInstanceID());
                Log("tip " + box.m_Content.text);
            }
    }

    static void Closed(string name)
    {
        if (s_open.RemoveAll(n => n == name) > 0) Log("page closed " + name);
    }

    static void Log(string text) { Console.WriteLine("player: frame " + Frame + ": " + text); }
}
