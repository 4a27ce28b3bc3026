// Stand-in for the iTween tweening library: MoveTo moves an object at an even pace through the
// "path" points over "time" seconds, then sends "oncomplete" to "oncompletetarget" (or to the
// moved object).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    private Vector3[] points;
    private float duration, elapsed;
    private string onComplete;
    private GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.points = args["path"] as Vector3[] ?? new Vector3[] { target.transform.position };
        tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        float f = t * (points.Length - 1);
        int i = Mathf.Min((int)f, Mathf.Max(0, points.Length - 2));
        transform.position = points.Length == 1 ? points[0] : Vector3.Lerp(points[i], points[i + 1], f - i);
        if (t < 1f)
            return;
        Destroy(this);
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
            onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
    }
}
