/*
 * Swaps a character's equipment at runtime in two ways: it can replace the whole equipment object
 * with a new prefab instance, or it can change the mesh, bones and textures of the object already
 * mounted. SetChangeTarget must run first. It reads the character's IMono_Player to pick the mount
 * object and the current equipment for one equipment type, and stores them in fields that
 * ChangePrefab, ChangeMesh and ChangeTexture all read. ChangePrefab can replace that stored
 * equipment, so later mesh and texture calls act on the new object. Assets arrive preloaded on an
 * EquipChgByMesh.EquipData, and prefab paths are released through the asset loader once they are
 * instantiated.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;
using System.IO;


namespace CysaVel
{
    public class EquipChgViewByMesh
    {
        /// <summary>
        /// Target state set by SetChangeTarget. currActorGo is the character returned by GetTarget,
        /// or the new instance after a cloth prefab swap. currParentGo is the mount that new
        /// equipment is parented to. currEquipGo is the equipment object that mesh, texture and
        /// effect changes act on.
        /// </summary>
        private GameObject currActorGo,currParentGo, currEquipGo;
        /// <summary>
        /// Holds the last sample model read for a skinned-mesh swap; it references the asset from
        /// EquipData and is not instantiated here.
        /// </summary>
        private GameObject sourceActorModel;
        private EEquipType currEquipType = EEquipType.eCloth;
        private object lhTra;
        

        public EquipChgViewByMesh()
        {

        }

        public GameObject GetTarget()
        {
            return currActorGo;
        }

        /// <summary>
        /// Only forgets the targets; nothing is destroyed, so the character and its equipment stay
        /// in the scene.
        /// </summary>
        public void Shutdown()
        {
            currActorGo = null;
            currParentGo = null;
            currEquipGo = null;
        }

        /// <summary>
        /// Retargets before toggling, so it also replaces the state that later Change calls use; if
        /// a weapon mount has no child, nothing is hidden.
        /// </summary>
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
            // The player component may sit on any child, so the search covers the whole hierarchy
            // of heroModel.
            IMono_Player player =  heroModel.gameObject.GetComponentInChildren<IMono_Player>();
            if (null == player)
            {
                LogFact.Inst().LogWarning("error! can't find IMono_Player in " + heroModel.name);
                return;
            }

            // Actor and type are stored before the switch, so a case that fails below still leaves
            // them pointing at this model and type.
            currActorGo = heroModel;
            currEquipType = type;

            switch(type)
            {
                // For cloth, the equipment is the flashAnimation object and new cloth is parented
                // under the actionAnimation object.
                case EEquipType.eCloth:
                    if (null == player.flashAnimation)
                    {
                        // Clearing both targets makes ChangePrefab, ChangeMesh and ChangeTexture
                        // leave the equipment untouched until a valid target is set.
                        currParentGo = null;
                        currEquipGo = null;
                        LogFact.Inst().LogError("error! can't find IMono_Player.flashAnimtion in " + heroModel.name);
                        return;
                    }
                    currEquipGo = player.flashAnimation.gameObject;
                    currParentGo = player.actionAnimation.gameObject;
                    break;
                case EEquipType.eLHWeapon:
                    if (null == player.leftWeaponTra)
                    {
                        currParentGo = null;
                        currEquipGo = null;
                        LogFact.Inst().LogError("error! can't find IMono_Player.leftWeaponTra in " + heroModel.name);
                        return;
                    }
                    if (null != player.leftWeaponTra)
                    {
                        currParentGo = player.leftWeaponTra.gameObject;
                        // The first child of the hand mount is taken as the equipped weapon. An
                        // empty mount leaves currEquipGo null, so ChangePrefab instantiates onto
                        // it at the mount origin with the scale from equipData.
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
                case EEquipType.eRHWeapon:
                    if (null == player.rightWeaponTra)
                    {
                        currParentGo = null;
                        currEquipGo = null;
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
                // No target lookup happens here, so currParentGo and currEquipGo keep whatever the
                // previous call left.
                case EEquipType.eDHWeapon:
                    LogFact.Inst().LogWarning("error! unprocess eDHWeapon!");
                    break;
                case EEquipType.eBKWeapon:
                    if (null == player.bkWeaponTra)
                    {
                        currParentGo = null;
                        currEquipGo = null;
                        LogFact.Inst().LogError("error! can't find IMono_Player.eBKWeapon in " + heroModel.name);
                        return;
                    }
                    if (null != player.bkWeaponTra)
                    {
                        currParentGo = player.bkWeaponTra.gameObject;
                        if (player.bkWeaponTra.childCount > 0)
                        {
                            Transform childTra = player.bkWeaponTra;
                            currEquipGo = childTra.GetChild(0).gameObject;
                        }
                        else
                        {
                            currEquipGo = null;
                        }
                    }
                    break;

                default:
                    LogFact.Inst().LogWarning("error! unknow EEquipType[" + type + "], equip change of [" + heroModel.name + "]failed!");
                    break;

            }
        }

        /// <summary>
        /// Replaces the current equipment with an instance of equipData.prefab and returns the new
        /// object, or returns the current one when it already matches.
        /// </summary>
        public GameObject ChangePrefab(EquipChgByMesh.EquipData equipData)
        {
            if (string.IsNullOrEmpty(equipData.path_prefab))
            {
                // An empty back-slot path removes the mounted pack and returns null, so the slot
                // stays empty.
                if (equipData.type == EEquipType.eBKWeapon)
                { //战车的背包是可选的
                    Object.Destroy(currEquipGo);
                    return null;
                }
            }
            string targetPrefabName = System.IO.Path.GetFileNameWithoutExtension(equipData.path_prefab);
            // Unity names instantiated copies after their prefab plus "(Clone)". For path
            // "Weapons/sword_01.prefab", an object named "sword_01(Clone)" contains "sword_01" and
            // is kept as is.
            if(null != currEquipGo && currEquipGo.name.Contains(targetPrefabName))
                return currEquipGo;
            // Object.Destroy is deferred to the end of the frame, so currEquipGo's transform can
            // still be read below to copy its pose.
            if(null != currEquipGo)
                Object.Destroy(currEquipGo);

            GameObject targetPrefab = equipData.prefab;
            if(null == targetPrefab)
                return currEquipGo;

            GameObject targetEquipGo = null;
            if (null != currParentGo)
            {
                targetEquipGo = Object.Instantiate(targetPrefab);
                // The prefab path is released as soon as the copy exists; the else branch releases
                // it as well, so each call that gets this far unloads it once.
                AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_prefab);
                if (null == targetEquipGo)
                {
                    LogFact.Inst().LogWarning("error! fail to Instantiate(" + equipData.path_prefab + ")");
                    return null;
                }
                // Assigning parent keeps the world pose, so local position, rotation and scale are
                // set explicitly afterwards to place the object relative to the mount.
                targetEquipGo.transform.parent = currParentGo.transform;
                if (null != currEquipGo)
                {
                    // The new object takes over the exact local pose of the one it replaces.
                    targetEquipGo.transform.localPosition = currEquipGo.transform.localPosition;
                    targetEquipGo.transform.localRotation = currEquipGo.transform.localRotation;
                    targetEquipGo.transform.localScale = currEquipGo.transform.localScale;
                }
                else
                {
                    // The first equipment on an empty mount sits at the mount origin with the
                    // scale given in equipData.
                    targetEquipGo.transform.localPosition = Vector3.zero;
                    targetEquipGo.transform.localRotation = Quaternion.identity;
                    targetEquipGo.transform.localScale = equipData.scale;
                }

                // For cloth, the new instance becomes the object GetTarget returns. For weapons,
                // it becomes currEquipGo, which later mesh, texture and effect calls act on.
                if (currEquipType == EEquipType.eCloth)
                    currActorGo = targetEquipGo;
                else
                    currEquipGo = targetEquipGo;
            }
            else
            {
                AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_prefab);
            }
            return targetEquipGo;
        }
		
		/// <summary>
		/// Swaps geometry on the current equipment; it needs a target from SetChangeTarget and a
		/// mesh path in equipData, otherwise it returns without change.
		/// </summary>
		public void ChangeMesh(EquipChgByMesh.EquipData equipData)
		{
            if (null == currEquipGo)
                return;

			if (string.IsNullOrEmpty(equipData.path_mesh))
				return;

			bool result = false;
			switch(currEquipType)
			{
				// Cloth only uses the skinned path, with bones remapped onto the existing
				// skeleton.
				case EEquipType.eCloth:
				{
					result = ChangeSkinnedMesh(equipData);
					if(!result)
						LogFact.Inst().LogWarning("error! can't find SkinnedMeshRenderer in " + currActorGo.gameObject.name + "." + currEquipGo.name);
					break;
				}

				case EEquipType.eLHWeapon:
				case EEquipType.eRHWeapon:
				case EEquipType.eDHWeapon:
                case EEquipType.eBKWeapon:
                {
					result = false;
					// ChangeMeshFilter returns true when the equipment has no MeshFilter, so both
					// static and skinned weapons pass through these two attempts.
					result = result? result: ChangeMeshFilter(equipData);
					result = false;
					result = result? result: ChangeSkinnedMesh(equipData);
					// The weapon effect is applied whatever the mesh outcome, as long as equipData
					// allows it.
					ChangeWeaponEffect(equipData);
					if(!result)
						LogFact.Inst().LogWarning("error! can't find any MeshFilter or SkinnedMeshRenderer in " + currActorGo.gameObject.name + "." + currEquipGo.name);
					break;
				}
                

				
				default:
					break;
			}
		}
		
		/// <summary>
		/// Puts the mesh from the sample model in equipData.skinMesh onto the equipment's
		/// SkinnedMeshRenderer and rebinds it to the equipment's own bones. Equipment without such
		/// a renderer counts as success.
		/// </summary>
		private bool ChangeSkinnedMesh(EquipChgByMesh.EquipData equipData)
		{
            if (null == currEquipGo)
                return true;

			SkinnedMeshRenderer smr = null;
			switch(currEquipType)
			{
				// Hand weapons may keep the renderer on a child; cloth and back equipment must
				// have it on the equipment object itself.
				case EEquipType.eLHWeapon:
				case EEquipType.eRHWeapon:
				case EEquipType.eDHWeapon:
					smr = currEquipGo.GetComponentInChildren<SkinnedMeshRenderer>();
					break;
			    default:
					smr = currEquipGo.GetComponent<SkinnedMeshRenderer>();
					break;

			}

			if(null != smr)
			{
				#region get SkinnedMeshRenderer
				GameObject sample_model = equipData.skinMesh;
				if (null == sample_model)
				{
					LogFact.Inst().LogWarning("error! cant find res=" + equipData.path_skinMesh);
					return false;
				}
				
				sourceActorModel = sample_model;
				AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_skinMesh);
				
				if (null == sourceActorModel)
				{
					LogFact.Inst().LogError("error! cant find model=" + equipData.path_skinMesh);
					return false;
				}
				
				SkinnedMeshRenderer equipSkinMeshRender = null;
				int clidCount = sourceActorModel.transform.childCount;
				Transform childTra = null;
				// The source renderer is looked up on the direct child that has the same name as
				// the sample root, for example a model "hero_02" with a child "hero_02"; all other
				// children are skipped.
				for (int i = 0; i < clidCount; ++i)
				{
					childTra = sourceActorModel.transform.GetChild(i);
					if (childTra.name == sourceActorModel.transform.name)
					{
						equipSkinMeshRender = childTra.GetComponent<SkinnedMeshRenderer>();
						break;
					}
				}



				if (null == equipSkinMeshRender)
				{
					LogFact.Inst().LogWarning("error! can't load SkinnedMeshRenderer=" + equipData.path_skinMesh);
					return false;
				}
				
				if (!sourceActorModel.gameObject.name.Contains(equipSkinMeshRender.gameObject.name))
				{
					LogFact.Inst().LogWarning( "error! SkinnedMeshRenderer not match! " + sourceActorModel.gameObject.name + " " + equipSkinMeshRender.gameObject.name);
					return false;
				}
				#endregion
				
				List<Transform> bonesSmr=new List<Transform>();
				// Builds the bone list in the source renderer's order from same-named bones of the
				// target renderer, so the new mesh's bone weights point into the target skeleton.
				// For example, source bones [Hip, Spine] against target bones [Spine, Hip, Head]
				// give [Hip, Spine], and the count check below logs 2, 2, 3.
				foreach(var bone in equipSkinMeshRender.bones)
				{
					bool findBone=false;
					foreach(var smrBone in smr.bones)
					{
						if(smrBone.name==bone.name)
						{
							findBone=true;
							bonesSmr.Add(smrBone);
							break;
						}
					}
					if(!findBone)
						LogFact.Inst().LogWarning("error! fail to change equip, bone name["+bone.name+"] not match!");
				}
				if(bonesSmr.Count!=equipSkinMeshRender.bones.Length || bonesSmr.Count!=smr.bones.Length)
				{
					LogFact.Inst().LogError("error! invalid bone count! "+bonesSmr.Count+" "+equipSkinMeshRender.bones.Length+" "+smr.bones.Length);
				}
				///////////////以上代码是更换骨骼
				smr.sharedMesh = equipSkinMeshRender.sharedMesh;
				smr.sharedMesh.name = equipSkinMeshRender.sharedMesh.name;
				smr.bones=bonesSmr.ToArray();

			}

	
			return true;
		}
		
		/// <summary>
		/// Replaces the shared mesh of the first MeshFilter under the equipment. No filter or no
		/// current equipment counts as success; a filter without a mesh counts as failure.
		/// </summary>
		private bool ChangeMeshFilter(EquipChgByMesh.EquipData equipData)
		{
            if (null == currEquipGo)
                return true;

			MeshFilter meshFilter = currEquipGo.GetComponentInChildren<MeshFilter>();
			
			if(null != meshFilter)
			{
				string meshname = System.IO.Path.GetFileNameWithoutExtension(equipData.path_mesh);
				if(null == meshFilter.sharedMesh)
				{
					LogFact.Inst().LogWarning("error! fail to run changeMeshFilter()! currEquipGo=" + currEquipGo.name + " meshName=" + meshname);
					return false;
				}

				// The mesh is already applied when names match: for path "Mesh/axe_03.fbx", a
				// current mesh named "axe_03" matches and nothing is reassigned.
				if(meshFilter.sharedMesh.name.Contains(meshname))
					return true;

				Mesh mesh = equipData.mesh;
				if (null == mesh)
				{
					LogFact.Inst().LogWarning("error! can't load Mesh="+ equipData.path_mesh);
					return false;
				}
				
				meshFilter.sharedMesh = mesh;
			}

			return true;
		}
		
		/// <summary>
		/// Sets the main and mask textures on the current equipment; it needs a target and a main
		/// texture path, otherwise it returns without change.
		/// </summary>
		public void ChangeTexture(EquipChgByMesh.EquipData equipData)
		{
            if (null == currEquipGo)
                return;

			if (string.IsNullOrEmpty(equipData.path_mainTex))
				return;
			
			switch (currEquipType)
			{
				case EEquipType.eCloth:
				{
					ChangeTexForSkinnedMeshRender(equipData);
					break;
				}

				case EEquipType.eLHWeapon:
				case EEquipType.eRHWeapon:
				case EEquipType.eDHWeapon:
				case EEquipType.eBKWeapon:
                {
					// Skinned renderers are checked first, so an object with both renderer kinds
					// only has its skinned renderer retextured.
					if(IsSkinnedMeshRender(currEquipGo))
						ChangeTexForSkinnedMeshRender(equipData);
                    else if(IsMeshRender(currEquipGo))
                        ChangeTexForMeshRender(equipData);
					break;
				}
					
				default:
					break;
			}
		}

		public void DestroySourceActorModel()
		{

		}

        //////////////////////////////////////////////////////////

        private bool IsMeshRender(GameObject go)
        {
            return  null != go.GetComponentInChildren<MeshRenderer>();
        }

        private bool IsSkinnedMeshRender(GameObject go)
        {
            return  null != go.GetComponentInChildren<SkinnedMeshRenderer>();
        }

        /// <summary>
        /// Textures the first MeshRenderer under the equipment using the preloaded textures in
        /// equipData.
        /// </summary>
        private bool ChangeTexForMeshRender(EquipChgByMesh.EquipData equipData)
        {
            MeshRenderer meshRenderer = currEquipGo.GetComponentInChildren<MeshRenderer>();
            if (null == meshRenderer)
            {
                LogFact.Inst().LogWarning("error! not found MeshRenderer in " + currEquipGo.name);
                return false;
            }

            // Accessing material gives this renderer its own material instance, so the change does
            // not reach other objects that share the material asset.
            Texture srcTex = meshRenderer.material.GetTexture("_MainTex");
            string mainTexName = System.IO.Path.GetFileNameWithoutExtension(equipData.path_mainTex);
            // Skips the swap when the current main texture's name already contains the new file
            // name.
            if (null != srcTex && srcTex.name.Contains(mainTexName))
                return true;

            Texture2D tex = equipData.mainTex;
            if (null == tex)
            {
                LogFact.Inst().LogWarning("error! can't load Texture=" + equipData.path_mainTex);
                return false;
            }

            meshRenderer.material.SetTexture("_MainTex", tex);

            // The mask is optional. When a mask path is given but no mask texture is loaded, false
            // is returned even though the main texture was already set.
            if (string.IsNullOrEmpty(equipData.path_maskTex))
                return true;

            Texture2D texMask = equipData.maskTex;
            if (null == texMask)
            {
                LogFact.Inst().LogWarning("error! can't load Texture=" + equipData.path_maskTex);
                return false;
            }

            meshRenderer.material.SetTexture("_MasksTex", texMask);
            return true;
        }

        //////////////////////////////////////////////////////////
        private bool ChangeTexForSkinnedMeshRender(EquipChgByMesh.EquipData equipData)
		{
            // Follows the same steps as the MeshRenderer variant, but fetches textures from the
            // texture loader by path instead of from equipData, and returns false on failure
            // without logging.
            SkinnedMeshRenderer smr = currEquipGo.GetComponentInChildren<SkinnedMeshRenderer>();
			if(null == smr)
				return false;

			Texture srcTex = smr.material.GetTexture("_MainTex");
			string mainTexName = System.IO.Path.GetFileNameWithoutExtension(equipData.path_mainTex);
			if (null != srcTex && srcTex.name.Contains(mainTexName))
				return true;

			Texture2D tex = AssetLoaderManager.Instance.textureLoader.LoadBlock(equipData.path_mainTex);
			if (null == tex)
				return false;

			smr.material.SetTexture("_MainTex", tex);

			if (string.IsNullOrEmpty(equipData.path_maskTex))
				return true;

			Texture2D texMask = AssetLoaderManager.Instance.textureLoader.LoadBlock(equipData.path_maskTex);
			if (null == texMask)
				return false;
			
			smr.material.SetTexture("_MasksTex", texMask);
			return true;
		}

        /// <summary>
        /// Only reached from ChangeMesh for weapon types; it needs showWeaponEffect, an effect path
        /// and a loaded effect prefab.
        /// </summary>
        private void ChangeWeaponEffect(EquipChgByMesh.EquipData equipData)
        {
            if (!equipData.showWeaponEffect)
                return;

            if (string.IsNullOrEmpty(equipData.path_effect))
                return;

            if (null == equipData.effect)
                return;
           
            WeaponEffect comp_weaponEffect = null;           
            GameObject go_effect = Object.Instantiate(equipData.effect);
            AssetLoaderManager.Instance.prefabLoader.Unload(equipData.path_effect);
            if (null == go_effect)
            {
                LogFact.Inst().LogWarning("error! invalid effect file=" + equipData.path_effect);
                return;
            }

            // Effects already under the equipment are torn down first, so effects do not stack on
            // repeated changes.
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

            // The effect is put on the Battle layer, then parented with an identity local pose so
            // it follows the weapon from its origin.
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
