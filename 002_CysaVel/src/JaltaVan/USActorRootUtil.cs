/*
 * Builds the model hierarchy for an object that carries a USActorRoot. The root prefab named by
 * actor_res_path is loaded from Resources and placed under the object with an identity local
 * transform. Each sub entry's prefab is then instantiated under a child of that root, found by
 * relative path, and given the entry's stored local offsets. Resource paths are normalized by
 * FixPath before Resources.Load. CheckNeedLoadSubObj only allows loading while the object has no
 * children, so once the root is attached, later calls do nothing. GetManagedObjTransform walks
 * back down from the object to the loaded model.
 */
using System;
using UnityEngine;

namespace JaltaVan
{
    public class USActorRootUtil
    {

        /// <summary>
        /// 加载所有的可管理对象到框架
        /// </summary>
        public static void LoadActorRootSubObj(Transform affectedObject)
        {
            // The gate also rejects objects without the component or without a root path, so the
            // null check below only guards against a second lookup.
            if (!CheckNeedLoadSubObj(affectedObject))
            {
                return;
            }

            USActorRoot actorRoot = affectedObject.gameObject.GetComponent<USActorRoot>();
            if (actorRoot == null)
            {
                return;
            }

            // 先Load根模型，挂载到AffectedObject上面，然后在加载其它挂载的模型到根模型对应的挂点上
            GameObject root_go = LoadManagedObj(actorRoot.actor_res_path);
            if (root_go == null)
            {
                CysaVel.LogFact.Inst().LogError("uSequence USActorRoot Load Sub Prefab Failed!");
                return;
            }

            // "(Clone)" is seven characters, so "hero(Clone)" becomes "hero". Sub objects loaded
            // below keep their suffix.
            if (root_go.name.EndsWith("(Clone)"))
            {
                root_go.name = root_go.name.Substring(0, root_go.name.Length - 7);
            }

            // Passing false puts the root exactly on affectedObject, at zero offset, identity
            // rotation and unit scale.
            ReparentGameObj(root_go, affectedObject, false);

            foreach (USActorRoot.SubActorRoot sub in actorRoot.subAgents)
            {
                // Entries missing either path are skipped without a log. A failed attach point or
                // load only logs an error, and the loop goes on with the next entry.
                if((!String.IsNullOrEmpty(sub.res_path)) && (!String.IsNullOrEmpty(sub.attach_rel_path)))
                {
                    GameObject attach_go = FindChildByRelPath(root_go, sub.attach_rel_path);
                    if (attach_go != null)
                    {
                        GameObject havn_obj = LoadManagedObj(sub.res_path);
                        if (havn_obj != null)
                        {
                            // The reparent resets the local transform, and then the stored offsets
                            // replace it. localRot holds Euler angles in degrees.
                            ReparentGameObj(havn_obj, attach_go.transform, false);
                            havn_obj.transform.localPosition = sub.localPos;
                            havn_obj.transform.localRotation = Quaternion.Euler(sub.localRot);
                            havn_obj.transform.localScale = sub.localScale;
                        }
                        else
                        {
                            CysaVel.LogFact.Inst().LogError("LoadActorRootSubObj: load sub attach res failed: " + sub.res_path);
                        }
                    }
                    else
                    {
                        CysaVel.LogFact.Inst().LogError("LoadActorRootSubObj: not find sub attach obj: " + sub.attach_rel_path);
                    }
                }
            }
        }

        /// <summary>
        /// 查找指定的节点，相对路径父节点是GameObject自身
        /// </summary>
        /// <param name="go"></param>
        /// <param name="attach_path"></param>
        /// <returns></returns>
        public static GameObject FindChildByRelPath(GameObject go, string attach_path)
        {
            if(go == null)
            {
                return null;
            }

            // Backslashes are accepted as separators, e.g. " Bip01\\Hand_R " gives ["Bip01",
            // "Hand_R"]. A blank path, or a leading, trailing or doubled separator, yields an
            // empty segment and so null.
            string[] path_nodes = attach_path.Trim().Replace('\\', '/').Split('/');
            Transform target = go.transform;
            for (int i = 0; i < path_nodes.Length; ++i)
            {
                if (path_nodes[i] == string.Empty)
                    return null;

                // Only direct children are searched by name, so each segment goes down exactly one
                // level.
                target = target.FindChild(path_nodes[i]);
                if (target == null)
                    return null;
            }

            return target.gameObject;
        }

        /// <summary>
        /// 修正资源路径，去除尾部的后缀，转换成小写字符串
        /// </summary>
        /// <param name="sResPath"></param>
        /// <returns></returns>
        public static string FixPath(string sResPath)
        {
            // Requiring flag > 0 keeps a leading dot from being read as an extension. For example,
            // "Assets/Resources/Actors/Hero.prefab" becomes "assets/resources/actors/hero".
            int flag = sResPath.LastIndexOf('.');
            if (flag > 0)
                sResPath = sResPath.Substring(0, flag);
            sResPath = sResPath.ToLower();

            string flag_str = "resources";
            // Lowercasing first makes the match ignore case. In the example, "resources" starts at
            // index 7, so the cut starts at 7 + 9 + 1 = 17, skipping the separator, and gives
            // "actors/hero". Only the first occurrence counts.
            flag = sResPath.IndexOf(flag_str);
            if (flag >= 0)
                sResPath = sResPath.Substring(flag + flag_str.Length + 1);

            return sResPath;
        }

        /// <summary>
        /// 去除模型名称里面的克隆后缀
        /// </summary>
        /// <param name="go"></param>
        public static void RemoveCloneFromName(GameObject go)
        {
            if (go.name.EndsWith("(Clone)"))
            {
                go.name = go.name.Substring(0, go.name.Length - 7);
            }
        }

        /// <summary>
        /// 根据给定的路径和名字Load模型，
        /// </summary>
        /// <param name="sResPath"></param>
        /// <returns></returns>
        public static GameObject LoadManagedObj(string sResPath)
        {
            // Resources.Load expects a path relative to a Resources folder with no extension,
            // which FixPath produces.
            sResPath = FixPath(sResPath);

            GameObject prefab = null;
            if (Application.isPlaying)
            {
                prefab = Resources.Load(sResPath) as GameObject;
            }
            else
            {
                prefab = Resources.Load(sResPath) as GameObject;
            }

            // A missing asset, or one that is not a GameObject, gives null here.
            // LoadActorRootSubObj logs that case.
            if (prefab == null)
            {
                return null;
            }

            // Each call makes a new scene instance whose name ends in "(Clone)". Callers strip the
            // suffix only where they need to.
            GameObject node_go = GameObject.Instantiate(prefab);
            return node_go;
        }

        /// <summary>
        /// 修改一个模型的父节点
        /// </summary>
        /// <param name="go"></param>
        /// <param name="new_parent"></param>
        /// <param name="bKeepRelative"></param>
        private static void ReparentGameObj(GameObject go, Transform new_parent, bool bKeepRelative)
        {
            Transform t = go.transform;

            Vector3 lp = t.localPosition;
            Quaternion lr = t.localRotation;
            Vector3 ls = t.localScale;

            // Setting Transform.parent keeps the world pose and changes the local values. That is
            // why the saved locals are put back when bKeepRelative is true.
            t.parent = new_parent;

            if (bKeepRelative)
            {
                t.localPosition = lp;
                t.localRotation = lr;
                t.localScale = ls;
            }
            else
            {
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// 获取这个GameObject挂载的根模型
        /// </summary>
        /// <param name="agent"></param>
        public static Transform GetManagedObjTransform(USActorRoot agent)
        {
            // The result is null unless the object has exactly one child. That child is returned
            // as is when it has a ParticleSystem. Otherwise the walk goes one level deeper when
            // the child itself has exactly one child.
            Transform p_Transform = null;

            GameObject node_go = agent.gameObject;
            if (node_go.transform.childCount == 1)
            {
                p_Transform = node_go.transform.GetChild(0);
                if (p_Transform.gameObject.GetComponent<IMono_Player>() != null)
                {
                    if (p_Transform.gameObject.transform.childCount == 1)
                    {
                        p_Transform = p_Transform.gameObject.transform.GetChild(0);
                    }
                }
                else if (p_Transform.gameObject.GetComponent<ParticleSystem>() != null)
                {
                }
                else
                {
                    if (p_Transform.gameObject.transform.childCount == 1)
                    {
                        p_Transform = p_Transform.gameObject.transform.GetChild(0);
                    }
                    else
                    {
                        // When that step cannot go deeper, a non-player child is still returned
                        // after this warning. A player child with other than one child is returned
                        // without a warning.
                        Debug.LogWarning("USActorRoot unknow gameobject type: " + p_Transform.gameObject.name);
                    }
                }
            }

            return p_Transform;
        }

        /// <summary>
        /// True only when the object has a USActorRoot with a non-empty root path and no children
        /// yet.
        /// </summary>
        public static bool CheckNeedLoadSubObj(Transform affectedObject)
        {
            USActorRoot actorRoot = affectedObject.gameObject.GetComponent<USActorRoot>();
            if (actorRoot == null)
            {
                return false;
            }

            if (String.IsNullOrEmpty(actorRoot.actor_res_path))
            {
                CysaVel.LogFact.Inst().LogError("uSequence USActorRoot res path is empty!");
                return false;
            }

            // Any child blocks loading, including a root added by an earlier LoadActorRootSubObj.
            if (affectedObject.childCount != 0)
            {
                // 可能是从Instance拷贝过来的
                return false;
            }

            return true;
        }
    }
}
