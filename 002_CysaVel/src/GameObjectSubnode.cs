/*
 * Runs in the editor as well as in play mode. Setting m_parent makes the next Update store this
 * object's path below that parent in m_subnode with forward slashes. It then clears m_parent, so
 * the path is computed once per assignment.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameObjectSubnode : MonoBehaviour
{
    public GameObject m_parent = null;
    public string m_subnode = string.Empty;
	void Start ()
    {
		
	}

    void Update()
    {
        if (null != m_parent)
        {
            m_subnode = GetHierarchy(gameObject, m_parent).Replace("\\", "/");

            m_parent = null;
        }
    }

    private string GetHierarchy(GameObject obj, GameObject parent)
    {
        if (null == obj)
        {
            return string.Empty;
        }

        string path = obj.name;

        // The given parent itself is left out; for Root/A/B with parent Root the result is "A/B".
        // If parent is not an ancestor, the walk goes all the way to the scene root.
        while (null != obj.transform.parent && obj.transform.parent.gameObject != parent)
        {
            obj = obj.transform.parent.gameObject;
            path = obj.name + "\\" + path;
        }

        return path;
    }
}
