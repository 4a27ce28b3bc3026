using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Textures loaded from Resources for UITextures, shared by path and counted by the UITextures
/// that show them: a texture is unloaded when the last one clears it (or on Release).
/// </summary>
public class Texture2DManager
{
    private class Entry
    {
        public Texture2D texture;
        public int users;
    }

    private static Texture2DManager m_instance;

    public static Texture2DManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Texture2DManager();
            }
            return m_instance;
        }
    }

    public static void Release()
    {
        if (m_instance != null)
        {
            foreach (Entry e in m_instance.m_entries.Values)
            {
                Resources.UnloadAsset(e.texture);
            }
        }
        m_instance = null;
    }

    private Dictionary<string, Entry> m_entries = new Dictionary<string, Entry>();
    private Dictionary<UITexture, string> m_users = new Dictionary<UITexture, string>();

    /// <summary>
    /// The texture at path for tex (null when there is none); fromCache tells whether it was
    /// already loaded. The texture tex showed before is given up. alpha and size are how the asset
    /// was imported, which Resources already holds.
    /// </summary>
    public Texture2D CreateTextureAuto(UITexture tex, string path, out bool fromCache, bool alpha, int size)
    {
        string old;
        if (m_users.TryGetValue(tex, out old) && old == path)
        {
            fromCache = true;
            return m_entries[path].texture;
        }
        ClearCache(tex, true);
        Entry entry;
        fromCache = m_entries.TryGetValue(path, out entry);
        if (!fromCache)
        {
            Texture2D t2d = Resources.Load<Texture2D>(path);
            if (t2d == null)
            {
                CysaVel.LogFact.Inst().LogError("Texture2DManager: can't find " + path);
                return null;
            }
            entry = new Entry() { texture = t2d };
            m_entries.Add(path, entry);
        }
        entry.users++;
        m_users[tex] = path;
        return entry.texture;
    }

    /// <summary>
    /// tex gives up its texture; with unload, a texture nobody shows any more is unloaded.
    /// </summary>
    public void ClearCache(UITexture tex, bool unload)
    {
        string path;
        if (tex == null || !m_users.TryGetValue(tex, out path))
        {
            return;
        }
        m_users.Remove(tex);
        Entry entry = m_entries[path];
        entry.users--;
        if (entry.users <= 0 && unload)
        {
            m_entries.Remove(path);
            Resources.UnloadAsset(entry.texture);
        }
    }
}
