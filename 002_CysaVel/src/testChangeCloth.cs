/*
 * Debug tool that, when its GUI button is pressed, rebuilds the destination SkinnedMeshRenderer
 * with the source's mesh, its materials, and a bone list remapped by name onto the destination
 * skeleton, and it logs bones missing from either side.
 */
using UnityEngine;
using System.Collections.Generic;

public class testChangeCloth : MonoBehaviour 
{
    public SkinnedMeshRenderer skinSrc;
    public SkinnedMeshRenderer skinDes;

    void Start() {
    }
    // Update is called once per frame
    void Update () 
    {

    }
    void OnGUI()
    {
        GUILayout.BeginVertical();
        if (GUILayout.Button("Change",GUILayout.Width(50)))
        {

			GameObject targetObj = skinDes.gameObject;
			SkinnedMeshRenderer smr = targetObj.GetComponent<SkinnedMeshRenderer>();

			List<CombineInstance> combineInstances = new List<CombineInstance>();
			// One CombineInstance per submesh keeps each submesh separate, so each still lines up
			// with its material.
			for (int i = 0; i < skinSrc.sharedMesh.subMeshCount; i++)
			{
				CombineInstance newCI = new CombineInstance();
				newCI.mesh = skinSrc.sharedMesh;
				newCI.subMeshIndex = i;
				combineInstances.Add(newCI);
			}

			List<Transform> bones = new List<Transform>();
			// Each source bone is swapped for the destination bone with the same name, so the new
			// mesh follows the destination skeleton. Source bones with no match keep their own
			// transform, so bone indices stay aligned.
			foreach (Transform boneItem in skinSrc.bones)
			{
				int countBefore = bones.Count;
				foreach (Transform targetTrans in skinDes.bones)
				{
					if (targetTrans.name != boneItem.name)
						continue;
					
					bones.Add(targetTrans);
					break;
				}
				if (bones.Count == countBefore)
					bones.Add(boneItem);
			}
            // These logs and the two loops below are diagnostics only and do not change the
            // result.
            Debug.LogError("src bones count=" + skinSrc.bones.Length);
            Debug.LogError("des bones count=" + skinDes.bones.Length);

            foreach (Transform bone in skinSrc.bones)
            {
                if(!IsContainBone(skinDes.bones,bone.name))
                {
                    Debug.LogError("des not contain bone=" + bone.name);
                }
            }
            foreach (Transform bone in skinDes.bones)
            {
                if (!IsContainBone(skinSrc.bones, bone.name))
                {
                    Debug.LogError("src not contain bone=" + bone.name);
                }
            }
			List<Material> materials = new List<Material>();
			materials.AddRange(skinSrc.materials);
			// A fresh mesh is assigned so that the combine writes into it rather than into a mesh
			// the renderer already used.
			smr.sharedMesh = new Mesh(); // 这里new一个
			// mergeSubMeshes false keeps one submesh per source submesh, and useMatrices false
			// leaves the vertices untransformed.
			smr.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
			// Built in the source's bone order, with one entry per source bone.
			smr.bones = bones.ToArray();
			smr.materials = materials.ToArray();
        }

        GUILayout.EndVertical();
    }
    /// <summary>
    /// Linear search by name that returns true on the first match.
    /// </summary>
    private bool IsContainBone(Transform[] bones, string boneName)
    {
        bool isSuccess = false;
        for (int i = 0; i < bones.Length; i++ )
        {
            if (bones[i].name == boneName)
            {
                isSuccess = true;
                break;
            }
        }
        return isSuccess;
    }
}
