/*
 * Keeps one lazily created instance that stores a role resource level-of-detail setting. The
 * setting is read and written through Lod, and GetRes switches on it.
 */
using UnityEngine;

public class RoleResFactory {
    private static RoleResFactory m_inst;
    public static RoleResFactory Inst()
    {
        if (m_inst == null)
        {

            m_inst = new RoleResFactory();
        }
        return m_inst;
    }

    /// <summary>
    /// Until Lod is set, this holds the enum's zero value.
    /// </summary>
    private ERoleResLOD m_lod;

    public ERoleResLOD Lod
    {
        get { return m_lod; }
        set { m_lod = value; }
    }

    public GameObject GetRes(string name)
    {
        GameObject obj = null;

        switch (m_lod)
        {
            case ERoleResLOD.Level1:
                break;
            case ERoleResLOD.Level2:
                break;
            case ERoleResLOD.Level3:
                break;
            default:
                break;
        }

        return obj;
    }
}
