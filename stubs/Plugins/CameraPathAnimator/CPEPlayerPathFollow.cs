// Stand-in for Camera Path Animator's player-follow camera: each frame it finds the point of Path
// nearest to Player, steps PathLag units back along the path, puts Cam there and turns it to Player.
using UnityEngine;

public class CPEPlayerPathFollow : MonoBehaviour
{
    public Transform Player;
    public Transform Cam;
    public CameraPath Path;
    public float PathLag;

    private const int Samples = 100;

    private void LateUpdate()
    {
        if (Player == null || Cam == null || Path == null)
            return;
        Vector3[] pts = new Vector3[Samples + 1];
        int nearest = 0;
        for (int i = 0; i <= Samples; i++)
        {
            pts[i] = Path.GetPathPosition((float)i / Samples);
            if ((pts[i] - Player.position).sqrMagnitude < (pts[nearest] - Player.position).sqrMagnitude)
                nearest = i;
        }
        Vector3 pos = pts[nearest];
        float lag = PathLag;
        for (int i = nearest; i > 0 && lag > 0f; i--)
        {
            float step = Vector3.Distance(pts[i], pts[i - 1]);
            pos = step > lag ? Vector3.Lerp(pts[i], pts[i - 1], lag / step) : pts[i - 1];
            lag -= step;
        }
        Cam.position = pos;
        Cam.LookAt(Player);
    }
}
