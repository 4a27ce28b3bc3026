/*
 * Swaps a character's equipment by replacing the mounted object with a new prefab instance,
 * without editing meshes or textures. SetChangeTarget reads the character's IMono_Player to choose
 * the mount object and the current equipment for cloth or a hand weapon, and stores them in
 * fields. ChangePrefab then destroys that equipment and instantiates equipData.prefab under the
 * mount in its place. Hide and Show retarget the same way before toggling the equipment's active
 * state.
 */
using System;
using UnityEngine;
using LitJson;
using Battle;

namespace CysaVel
{
    public class EquipChgViewByPfb
   {
        /// <summary>
        /// currActorGo is returned by GetTarget and is replaced by the new instance on a cloth
        /// swap. currParentGo is the mount for new equipment, and currEquipGo is the object
        /// ChangePrefab replaces.
        /// </summary>
        private GameObject currActorGo, currParentGo, currEquipGo;
    	private GameObject sourceActorModel;
        private EEquipType currEquipType = EEquipType.eCloth;

        public EquipChgViewByPfb()
	    {
		
	    }

        public GameObject GetTarget()
        {
            return currActorGo;
	    }
		
	    /// <summary>
	    /// Drops references only; nothing in the scene is destroyed.
	    /// </summary>
	    public void Shutdown()
	    {
            currActorGo = null;
            currParentGo = null;
            currEquipGo = null;
	    }
		
	    public void Hide(GameObject actorGo, EEquipType type)
	    {
            SetChangeTarget(actorGo, type);
            if (null != currEquipGo)
                currEquipGo.SetActive(false);
	    }

	    public void Show(GameObject actorGo, EEquipType type)
	    {
            SetChangeTarget(actorGo, type);
            if (null != currEquipGo)
                currEquipGo.SetActive(true);
	    }

        public void SetChangeTarget(GameObject heroModel, EEquipType type)
		{
            if (null == heroModel)
                return;
            // Searches all children of heroModel for the player component.
            IMono_Player player = heroModel.gameObject.GetComponentInChildren<IMono_Player>();
            if (null == player)
            {
                LogFact.Inst().LogWarning("error! can't find IMono_Player in " + heroModel.name);
                return;
            }

		    // Actor and type are stored before the switch. The error cases below return without
		    // clearing currParentGo or currEquipGo, so those keep the values from the previous
		    // call.
		    currActorGo = heroModel;
            currEquipType = type;

            switch (type)
			{
                // For cloth, the flashAnimation object is the equipment and the actionAnimation
                // object is the mount.
                case EEquipType.eCloth:
			    {
                    if (null == player.flashAnimation)
                    {
                        LogFact.Inst().LogError("error! can't find IMono_Player.flashAnimtion in " + heroModel.name);
                        return;
                    }
                    currEquipGo = player.flashAnimation.gameObject;
                    currParentGo = player.actionAnimation.gameObject;
                    break;
			    }
                case EEquipType.eLHWeapon:
                {
                    if (null == player.leftWeaponTra)
                    {
                        LogFact.Inst().LogError("error! can't find IMono_Player.leftWeaponTra in " + heroModel.name);
                        return;
                    }
                    if (null != player.leftWeaponTra)
                    {
                        currParentGo = player.leftWeaponTra.gameObject;
                        // The first child of the mount is the mounted weapon. An empty mount gives
                        // null, so ChangePrefab places a fresh instance at the mount origin.
                        if (player.leftWeaponTra.childCount > 0)
                        {
                            Transform childTra = player.leftWeaponTra;
                            currEquipGo = childTra.GetChild(0).gameObject;
                        }
                        else
                        {
                            currEquipGo = null;
                        }
                    }
                    break;
                }
                case EEquipType.eRHWeapon:
                {
                    if (null == player.rightWeaponTra)
                    {
                        LogFact.Inst().LogError("error! can't find IMono_Player.righthandTra in " + heroModel.name);
                        return;
                    }
                    if (null != player.rightWeaponTra)
                    {
                        currParentGo = player.rightWeaponTra.gameObject;
                        if (player.rightWeaponTra.childCount > 0)
                        {
                            Transform childTra = player.rightWeaponTra;
                            currEquipGo = childTra.GetChild(0).gameObject;
                        }
                        else
                        {
                            currEquipGo = null;
                        }
                    }
                    break;
                }
                case EEquipType.eDHWeapon:
                    LogFact.Inst().LogWarning("error! unprocess eDHWeapon!");
                    break;
                // Back equipment is not handled here and falls into this branch, so it keeps the
                // previous targets.
                default:
					LogFact.Inst().LogWarning("error! unknow EEquipType[" + type + "], equip change of [" + heroModel.name + "]failed!");
					break;

			}
		}

        /// <summary>
        /// Returns the current object when it already comes from the same prefab, and the new
        /// instance after a swap. Returns null for an empty path, a failed instantiation or a
        /// missing mount.
        /// </summary>
        public GameObject ChangePrefab(EquipChgByPfb.EquipData equipData)
        {
            if (string.IsNullOrEmpty(equipData.path_prefab))
                return null;

            string targetPrefabName = System.IO.Path.GetFileNameWithoutExtension(equipData.path_prefab);
            // Unity names copies "<prefab>(Clone)". A match on the file name without extension,
            // for example "helm_02" for "Equip/helm_02.prefab", means this prefab is already
            // equipped.
            if(null != currEquipGo && currEquipGo.name.Contains(targetPrefabName))
                return currEquipGo;
            // Destroy runs at the end of the frame, so the old transform can still be read below
            // for its local pose.
            if(null != currEquipGo)
                UnityEngine.Object.Destroy(currEquipGo);

            GameObject targetPrefab = equipData.prefab;
            if(null == targetPrefab)
                return currEquipGo;

            GameObject targetEquipGo = null;
            if (null != currParentGo)
            {
                 targetEquipGo = UnityEngine.Object.Instantiate(targetPrefab);
                AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_prefab);
                if (null == targetEquipGo)
	            {
                    LogFact.Inst().LogWarning("error! fail to Instantiate(" + equipData.path_prefab + ")");
                    return null;
	            }
                // Parenting keeps the world pose, so the local pose is written afterwards. A
                // replacement takes the old object's local pose, and a first equip takes the mount
                // origin at unit scale.
                targetEquipGo.transform.parent = currParentGo.transform;
                if (null != currEquipGo)
                {
                    targetEquipGo.transform.localPosition = currEquipGo.transform.localPosition;
                    targetEquipGo.transform.localRotation = currEquipGo.transform.localRotation;
                    targetEquipGo.transform.localScale = currEquipGo.transform.localScale;
                }
                else
                {
                    targetEquipGo.transform.localPosition = Vector3.zero;
                    targetEquipGo.transform.localRotation = Quaternion.identity;
                    targetEquipGo.transform.localScale = Vector3.one;
                }

                // Cloth instances become the object GetTarget returns; weapon instances become the
                // equipment that later calls replace.
                if (currEquipType == EEquipType.eCloth)
                    currActorGo = targetEquipGo;
                else
                    currEquipGo = targetEquipGo;
            }
           
            return targetEquipGo;
        }

		public void DestroySourceActorModel()
		{
			if (sourceActorModel != null)
				UnityEngine.Object.Destroy(sourceActorModel);
			sourceActorModel = null;
		}

        private void ChangeWeaponEffect(EquipChgByPfb.EquipData equipData)
        {
            if (!equipData.showWeaponEffect)
                return;

            if (string.IsNullOrEmpty(equipData.path_effect))
                return;
            
            WeaponEffect comp_weaponEffect = null;    
            GameObject go_effect = UnityEngine.Object.Instantiate(equipData.effect);
            AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_effect);
            if (null == go_effect)
            {
                LogFact.Inst().LogWarning("error! invalid effect file=" + equipData.path_effect);
                return;
            }

            WeaponEffect[] weaponEffect_clones = currEquipGo.GetComponentsInChildren<WeaponEffect>();
            foreach (WeaponEffect clone in weaponEffect_clones)
            {
                clone.DestroyWeaponEffect();
            }

            if (comp_weaponEffect == null)
            {
                comp_weaponEffect = go_effect.AddComponent<WeaponEffect>();
            }
            comp_weaponEffect.Init(go_effect);

            ViewTools.SetViewObjLayer(go_effect, "Battle", true);
            go_effect.transform.parent = currEquipGo.transform;
            go_effect.transform.localPosition = Vector3.zero;
            go_effect.transform.localRotation = Quaternion.identity;
            go_effect.transform.localScale = Vector3.one;

        }

		private string FixPath(string path)
		{
			string meshPath = string.Empty;
			meshPath = path.Replace("\\", "/");
			
			string fileName = System.IO.Path.GetFileNameWithoutExtension(meshPath);
			string dirPath = System.IO.Path.GetDirectoryName(meshPath);
			
			meshPath = fileName;
			if (!string.IsNullOrEmpty(dirPath))
			{
				meshPath = dirPath + "/" + fileName;
			}
			return meshPath;
		}
	}
}
