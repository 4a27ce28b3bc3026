// Stand-in for the AdvancedRagdoll tool on a ragdoll body: SynchRagdollIn copies the pose of an
// animated skeleton onto the bones of this body that have the same names.
using UnityEngine;

public class AdvancedRagdoll : MonoBehaviour
{
    public void SynchRagdollIn(Transform source)
    {
        if (source != null)
            CopyPose(source, transform);
    }

    private static void CopyPose(Transform from, Transform to)
    {
        for (int i = 0; i < to.childCount; i++)
        {
            Transform bone = to.GetChild(i);
            Transform match = from.Find(bone.name);
            if (match == null)
                continue;
            bone.localPosition = match.localPosition;
            bone.localRotation = match.localRotation;
            CopyPose(match, bone);
        }
    }
}
