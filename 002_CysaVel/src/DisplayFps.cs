/*
 * While the static drawFPS flag is on, Update counts frames and refreshes an average rate twice
 * per second of real time. DrawFps and DrawRagdollParam are IMGUI layout helpers, valid only
 * during an OnGUI pass. They print the rate and edit static string fields shared by all instances.
 */
using UnityEngine;
using CysaVel;

public class DisplayFps : MonoBehaviour
{
    public static bool drawFPS = false;
    private float m_fps = 0;
    private float m_fps_lastInterval = 0;
    private int m_frames = 0;

    public static string force = "-1";
    public static string liftForce = "-1";
    public static string radius = "10";
    public static string timeScale = "1";
    public static string sleepVel = "0.1";

    // Update is called once per frame
    void Update()
    {
        if (drawFPS == true)
        {
            UpdateFps();
        }
    }

    void UpdateFps()
    {
        m_frames++;
        float time = Time.realtimeSinceStartup;
        // realtimeSinceStartup ignores timeScale. For example, 31 frames over 0.52 s gives about
        // 59.6. The first reading spans from time 0, because the interval starts there.
        if (time > m_fps_lastInterval + 0.5f)
        {
            m_fps = m_frames / (time - m_fps_lastInterval);
            m_fps_lastInterval = time;
            m_frames = 0;
        }
    }

    void DrawFps()
    {
        GUIStyle guiStyle = new GUIStyle();
        // Uses a larger font outside the editor, and prints the rate with one decimal.
        if (Application.isEditor == true)
        {
            guiStyle.fontSize = 20;
        }
        else
        {
            guiStyle.fontSize = 80;
        }
        guiStyle.normal.textColor = new Color(46f / 256f, 163f / 256f, 1, 1);
        GUILayout.Space(10);
        GUILayout.Label("FPS:" + m_fps.ToString("f1"), guiStyle);
    }

    void DrawRagdollParam()
    {
        GUILayout.Space(10);
        GUILayout.BeginHorizontal();
        GUILayout.Label("force:");
        force = GUILayout.TextField(force, 100, GUILayout.Width(50));
        GUILayout.Label("lift:");
        liftForce = GUILayout.TextField(liftForce, 100, GUILayout.Width(50));
        GUILayout.Label("radius:");
        radius = GUILayout.TextField(radius, 100, GUILayout.Width(50));
        GUILayout.Label("timeScale:");
        timeScale = GUILayout.TextField(timeScale, 100, GUILayout.Width(50));
        GUILayout.Label("sleepVel:");
        sleepVel = GUILayout.TextField(sleepVel, 100, GUILayout.Width(50));
        // The 1.0 button sets the scene time scale and the text, while the 0.3 button only changes
        // the text field.
        if (GUILayout.Button("1.0", GUILayout.Width(50)))
        {
            SceneManager.Instance.SetTimeScale(1.0f);
            timeScale = "1.0";
        }
        if (GUILayout.Button("0.3", GUILayout.Width(50)))
        {
            timeScale = "0.3";
        }
        GUILayout.EndHorizontal();
    }
}
