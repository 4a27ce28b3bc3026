// Stand-in for Camera Path Animator's path: control points with Bezier handles, in the path's local
// space, and a list of orientation points; positions along it are read by percent (0..1).
using System.Collections.Generic;
using UnityEngine;

public class CameraPathControlPoint
{
    public Vector3 localPosition;
    public Vector3 forwardControlPointLocal;
    public Vector3 backwardControlPointLocal;
    internal CameraPath path;

    public Vector3 worldPosition
    {
        get { return path.transform.TransformPoint(localPosition); }
        set { localPosition = path.transform.InverseTransformPoint(value); }
    }
}

public class CameraPathOrientation
{
    public float percent;
    public Quaternion rotation = Quaternion.identity;
}

public class CameraPathOrientationList
{
    public List<CameraPathOrientation> points = new List<CameraPathOrientation>();
    public int realNumberOfPoints { get { return points.Count; } }
    public CameraPathOrientation this[int index] { get { return points[index]; } }
}

public class CameraPath : MonoBehaviour
{
    public List<CameraPathControlPoint> points = new List<CameraPathControlPoint>();
    public CameraPathOrientationList orientationList = new CameraPathOrientationList();
    public CameraPath nextPath;

    public int realNumberOfPoints { get { return points.Count; } }

    public CameraPathControlPoint this[int index]
    {
        get { CameraPathControlPoint p = points[index]; p.path = this; return p; }
    }

    public Vector3 GetPathPosition(float percent)
    {
        int n = points.Count;
        if (n == 0) return transform.position;
        if (n == 1) return this[0].worldPosition;
        float t = Mathf.Clamp01(percent) * (n - 1);
        int i = Mathf.Min(Mathf.FloorToInt(t), n - 2);
        t -= i;
        CameraPathControlPoint a = this[i], b = this[i + 1];
        Vector3 p0 = a.worldPosition, p3 = b.worldPosition;
        Vector3 p1 = p0 + transform.rotation * a.forwardControlPointLocal;
        Vector3 p2 = p3 + transform.rotation * b.backwardControlPointLocal;
        float u = 1f - t;
        return p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t);
    }

    /// <summary>
    /// This stub steps to the rotation of the last orientation point whose percent is at or below
    /// the given one, and gives the fallback before the first, unlike Camera Path Animator, which
    /// interpolates between orientation points.
    /// </summary>
    public Quaternion GetPathRotation(float percent, Quaternion fallback)
    {
        Quaternion rotation = fallback;
        foreach (CameraPathOrientation o in orientationList.points)
            if (o.percent <= percent) rotation = o.rotation;
        return rotation;
    }
}
