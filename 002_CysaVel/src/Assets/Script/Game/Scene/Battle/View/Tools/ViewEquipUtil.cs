/*
 * Swaps the weapon model and weapon effect on a weapon GameObject. ChangeWeaponEquipMesh is the
 * public entry point: it prefixes the mesh path with "Models/Charactor/" and normalizes it, tries
 * a static-mesh swap through a MeshFilter, falls back to a skinned-mesh swap, and then attaches
 * the effect. ChangeWeaponEffect builds its own "Effect/" path, takes the effect object from
 * GameObjectPoolManager, and parents it under the weapon. The helpers keep no state between calls
 * and work only on the object passed in.
 */
using UnityEngine;
using System;
using CysaVel.UI;
using System.Collections.Generic;
using Battle.Engine;
using Battle;
using CysaVel;
using AssetLoad;
using System.IO;

namespace Assets.Script.Game.Scene.Battle.View.Tools
{
    /// <summary>
    /// 装备操作工具类
    /// </summary>
    public class ViewEquipUtil
    {
        /************************换装相关********************/
        /// <summary>
        /// 更换武器模型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="meshPath"></param>
        /// <param name="weaponEffectPath"></param>
        public static void ChangeWeaponEquipMesh(GameObject obj, string meshPath, string weaponEffectPath)
        {

            // A null object or an empty mesh path ends the call before any swap is tried, so the
            // weapon effect is also left as it was.
            if (null == obj)
            {
                return;
            }

            if (String.IsNullOrEmpty(meshPath))
            {
                return;
            }
            //转化为正确路径
            meshPath = FilePathUtils.FixToUnixPath("Models/Charactor/" + meshPath);
            // Each step runs only while found is still false. ChangeMeshFilter returns false when
            // no MeshFilter exists, so ChangeSkinnedMesh runs when there is no MeshFilter or a
            // MeshFilter load has failed.
            bool found = false;

            //mesh模式
            found = false || found ? found : ChangeMeshFilter(obj, meshPath);

            //蒙皮模式
            found = false || found ? found : ChangeSkinnedMesh(obj, meshPath);

            //更换武器特效            
            ChangeWeaponEffect(obj, weaponEffectPath);

            if (!found)
            {
                LogFact.Inst().LogWarning("error! can't find any MeshFilter or SkinnedMeshRenderer in " + obj.gameObject.name + "." + obj.name);
            }
        }

        /// <summary>
        /// 更换武器特效 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="effectRes"></param>
        private static void ChangeWeaponEffect(GameObject obj, String effectRes)
        {
            // An empty effect path keeps whatever effect is already attached to the weapon.
            if (String.IsNullOrEmpty(effectRes))
            {
                return;
            }

            WeaponEffect oldEffect = null;

            //转化为正确路径
			string fixPath = FilePathUtils.FixToUnixPath("Effect/" + effectRes);
            // For an effect name "abc" the pooled object is requested under the normalized path
            // "Effect/abc".
            GameObject effect = GameObjectPoolManager.Instance.GetGameObjectDirect(fixPath);

            // The search covers the weapon and all its children. If no WeaponEffect exists yet, a
            // new one is added to the new effect object; otherwise the existing one is torn down
            // with DestroyWeaponEffect and reused, so Init hands the new effect to it in both
            // cases.
            oldEffect = obj.GetComponentInChildren<WeaponEffect>();
            if (oldEffect == null)
            {
                oldEffect = effect.AddComponent<WeaponEffect>();
            }
            else
            {
                oldEffect.DestroyWeaponEffect();
            }

            oldEffect.Init(effect);

            //设置一下武器层，使特效在不同摄像机下能正常显示
            ViewTools.SetViewObjLayer(effect, "Battle");

            // The parent is set first because assigning a parent keeps the world transform. The
            // local values are reset afterwards so the effect sits at the weapon's origin and
            // takes on its rotation and scale.
            effect.transform.parent = obj.transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localRotation = Quaternion.identity;
            effect.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 更换武器静态模型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="meshPath"></param>
        /// <returns></returns>
        private static bool ChangeMeshFilter(GameObject obj, string meshPath)
        {
            // GetComponentInChildren also checks the weapon object itself, so the first MeshFilter
            // found on the object or its children is the one swapped.
            MeshFilter mFilter = obj.GetComponentInChildren<MeshFilter>();
            if (null != mFilter)
            {
                // For "Models/Charactor/sword_01" the name is "sword_01". The check is a substring
                // match, so a current mesh named "sword_01_a" also counts as already equipped and
                // no load happens.
                string meshName = Path.GetFileNameWithoutExtension(meshPath);
                if (mFilter.sharedMesh.name.Contains(meshName))
                {
                    return true;
                }
                // Resources.Load looks the path up under a Resources folder and gives null when
                // nothing is found there.
                Mesh mesh = Resources.Load<Mesh>(meshPath);
                if (null == mesh)
                {
                    LogFact.Inst().LogWarning("error! can't load Mesh=" + meshPath);
                    return false;
                }
                // Only the mesh reference on this filter changes; the loaded Mesh asset itself is
                // not copied.
                mFilter.sharedMesh = mesh;
                return true;
            }

            // Returning false with no MeshFilter present lets the caller go on to the skinned-mesh
            // swap.
            return false;
        }

        /// <summary>
        /// 更换武器动态模型，也取蒙皮
        /// </summary>
        /// <param name="obj">角色模型</param>
        /// <param name="meshPath">武器名字</param>
        /// <returns></returns>
        private static bool ChangeSkinnedMesh(GameObject obj, string meshPath)
        {
            // Unlike the MeshFilter lookup, this reads only the object itself, not its children.
            SkinnedMeshRenderer smRen = obj.GetComponent<SkinnedMeshRenderer>();
            if (null != smRen)
            {
                List<CombineInstance> combineInstances = new List<CombineInstance>();
                CombineInstance ci = new CombineInstance();

                

                //新加载的武器部件
                SkinnedMeshRenderer newsmRen = (SkinnedMeshRenderer)AssetLoad.ResourceManager.Instance.LoadResourceBlock(meshPath);
                // A failed load leaves the renderer's mesh, bones and materials untouched.
                if (null == newsmRen)
                {
                    LogFact.Inst().LogWarning("error! can't load SkinnedMeshRenderer=" + meshPath);
                    return false;
                }

                // The only combine instance is the weapon's mesh, so the combine step below writes
                // a new copy of that mesh into the renderer.
                ci.mesh = newsmRen.sharedMesh;
                combineInstances.Add(ci);

                //合并骨头节点
                List<Transform> bones = new List<Transform>();
                // Each weapon bone is matched by name to a body bone, and the list keeps the
                // weapon's bone order so the mesh's bone indices still line up. A weapon bone with
                // no same-named body bone adds nothing, which makes the list shorter.
                foreach (Transform boneWeapon in newsmRen.bones)
                {
                    foreach (Transform boneBody in smRen.bones)
                    {
                        if (boneBody.name != boneWeapon.name)
                        {
                            continue;
                        }
                        bones.Add(boneBody);
                        break;
                    }
                }

                List<Material> mats = new List<Material>();
                // Renderer.materials returns per-renderer instances, so the body renderer gets
                // material copies and not the loaded asset's shared materials.
                mats.AddRange(newsmRen.materials);

                //先调换合并保存，然后再合并成新的组件

                smRen.sharedMesh = new Mesh();
                // With mergeSubMeshes false, each submesh stays separate and can line up with its
                // own material. With useMatrices false, no transform is applied, so vertices stay
                // in the weapon mesh's own space.
                smRen.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);

                //设置新的骨头节点
                smRen.bones = bones.ToArray();
                smRen.materials = mats.ToArray();
            }

            return true;
        }

        /// <summary>
        /// 换武器贴图
        /// </summary>
        /// <param name="obj">角色模型</param>
        /// <param name="mainTexPath">主贴图路径</param>
        /// <param name="maskTexPath">蒙版贴图路径</param>
        /// <returns></returns>
        private static void ChangeWeaponEuipTexture(GameObject obj, string mainTexPath, string maskTexPath)
        {
        }
    }
}
