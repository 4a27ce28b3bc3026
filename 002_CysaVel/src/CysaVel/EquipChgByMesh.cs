/*
 * Builds hero models and swaps equipment onto them by loading each part's prefab, mesh and
 * textures and handing them to a view that applies them. Callers queue parts with BatchChangeEquip
 * into a shared list. StartBatchChange sorts that list by equipment type and passes it to
 * EquipBatchLoader, whose coroutine loads every entry's assets one entry at a time, either
 * blocking or async. After the last entry, a callback applies each entry through ChangeEquip,
 * clears the list and runs the caller's callback. CreateHeroActor takes a pooled model and batches
 * its default equips, and the Hero overload then batches the hero's own equips and talisman.
 */
using System.Collections.Generic;
using System.IO;
using Battle;
using UnityEngine;

namespace CysaVel
{
	public class EquipChgByMesh : EquipChanger
	{
		/// <summary>
		/// Loads the assets for a list of EquipData one entry at a time on a coroutine, filling
		/// each entry's asset, path and done fields, then calls one completion callback.
		/// </summary>
		public class EquipBatchLoader
		{
			private List<EquipChgByMesh.EquipData> batchEquipDatas;

			private bool isLoadAsync;

			private Void_Void loadDoneCb;

			/// <summary>
			/// The entry being loaded. Async callbacks write through this field when they fire, and
			/// it is reset to null only after every done flag of that entry is set.
			/// </summary>
			private EquipChgByMesh.EquipData currLoadEquipData;

			public void BatchLoad(List<EquipChgByMesh.EquipData> equipDatas, bool asyncLoad, Void_Void finCb)
			{
				// A null or empty list returns without starting the coroutine, so finCb is not
				// called in that case.
				if (equipDatas == null || equipDatas.Count <= 0)
				{
					return;
				}
				// The list is kept by reference, not copied, so the coroutine walks the caller's
				// own batch list.
				this.batchEquipDatas = equipDatas;
				this.isLoadAsync = asyncLoad;
				this.loadDoneCb = finCb;
				RunCoroutine.Run(this.LoadCoroutine());
			}

			private System.Collections.IEnumerator LoadCoroutine()
			{
				int i;
				// Entries with an id of zero or less, or with no PartUnitRes row, are skipped here
				// but stay in the list, so the completion callback still receives them.
				for (i = 0; i < this.batchEquipDatas.Count; i++)
				{
					this.currLoadEquipData = this.batchEquipDatas[i];
					if (this.currLoadEquipData.equipResId > 0)
					{
						DictPartUnitRes.Model row = DictDataManager.Instance.dictPartUnitRes.GetModel(this.currLoadEquipData.equipResId);
						if (row == null)
						{
							LogFact.Inst().LogError("error! invalid equipResId=" + this.currLoadEquipData.equipResId + " when find in PartUnitRes!");
						}
						else
						{
							if (this.isLoadAsync)
							{
								// In the async branch each request records its path first, so
								// Clear can release it later, and its callback sets the matching
								// done flag.
								string path = this.FixPath("Models/" + row.prefab);
								this.currLoadEquipData.path_prefab = path;
								AssetLoaderManager.Instance.prefabLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.prefab = (obj as GameObject);
									this.currLoadEquipData.loadDone_Prefab = true;
								});
								// The skinned model prefab and the mesh are both requested from
								// this same path, one through the prefab loader and one through
								// the mesh loader.
								path = this.FixPath("Models/Charactor/" + row.path_model);
								this.currLoadEquipData.path_skinMesh = path;
								AssetLoaderManager.Instance.prefabLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.skinMesh = (obj as GameObject);
									this.currLoadEquipData.loadDone_skinMesh = true;
								});
								this.currLoadEquipData.path_mesh = path;
								AssetLoaderManager.Instance.meshLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.mesh = (obj as Mesh);
									this.currLoadEquipData.loadDone_mesh = true;
								});
								path = this.FixPath("Models/Charactor/" + row.path_main_tex);
								this.currLoadEquipData.path_mainTex = path;
								AssetLoaderManager.Instance.textureLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.mainTex = (obj as Texture2D);
									this.currLoadEquipData.loadDone_mainTex = true;
								});
								path = this.FixPath("Models/Charactor/" + row.path_mask_tex);
								this.currLoadEquipData.path_maskTex = path;
								AssetLoaderManager.Instance.textureLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.maskTex = (obj as Texture2D);
									this.currLoadEquipData.loadDone_maskTex = true;
								});
								// With no weapon effect configured, the effect flag is set at
								// once; otherwise isLoadDone could not become true and the wait
								// loop below would keep yielding.
								if (!string.IsNullOrEmpty(row.weapon_effect))
								{
									path = this.FixPath("Effect/" + row.weapon_effect);
									this.currLoadEquipData.path_effect = path;
									AssetLoaderManager.Instance.prefabLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
									{
										this.currLoadEquipData.effect = (obj as GameObject);
										this.currLoadEquipData.loadDone_effect = true;
									});
								}
								else
								{
									this.currLoadEquipData.loadDone_effect = true;
								}
							}
							else
							{
								// In the blocking branch each LoadBlock returns before the next
								// line runs, so every flag is already set when the wait loop is
								// reached and the loop does not yield.
								string path = this.FixPath("Models/" + row.prefab);
								this.currLoadEquipData.path_prefab = path;
								this.currLoadEquipData.prefab = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_Prefab = true;
								path = this.FixPath("Models/Charactor/" + row.path_model);
								this.currLoadEquipData.path_skinMesh = path;
								this.currLoadEquipData.skinMesh = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_skinMesh = true;
								this.currLoadEquipData.path_mesh = path;
								this.currLoadEquipData.mesh = AssetLoaderManager.Instance.meshLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_mesh = true;
								path = this.FixPath("Models/Charactor/" + row.path_main_tex);
								this.currLoadEquipData.path_mainTex = path;
								this.currLoadEquipData.mainTex = AssetLoaderManager.Instance.textureLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_mainTex = true;
								path = this.FixPath("Models/Charactor/" + row.path_mask_tex);
								this.currLoadEquipData.path_maskTex = path;
								this.currLoadEquipData.maskTex = AssetLoaderManager.Instance.textureLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_maskTex = true;
								if (!string.IsNullOrEmpty(row.weapon_effect))
								{
									path = this.FixPath("Effect/" + row.weapon_effect);
									this.currLoadEquipData.path_effect = path;
									this.currLoadEquipData.effect = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
								}
								// Set whether or not an effect exists, because any blocking load
								// has already returned.
								this.currLoadEquipData.loadDone_effect = true;
							}
							// Waits one frame at a time until all six done flags are set, which
							// keeps the loop on this entry so the async callbacks still find it in
							// currLoadEquipData.
							while (!this.currLoadEquipData.isLoadDone)
							{
								yield return new WaitForEndOfFrame();
							}
							this.currLoadEquipData = null;
						}
					}
				}
				// Runs once, after the last entry, and this is where StartBatchChange applies the
				// whole batch.
				if (this.loadDoneCb != null)
				{
					this.loadDoneCb();
				}
				yield break;
			}

			/// <summary>
			/// Normalises separators and drops the extension. On a platform that uses '/' as its
			/// separator, "Models/Hero/sword.prefab" gives the file name "sword" and the directory
			/// "Models/Hero", so the result is "Models/Hero/sword". With no directory, only the
			/// bare name is returned.
			/// </summary>
			private string FixPath(string path)
			{
				string fixPath = string.Empty;
				fixPath = path.Replace("\\", "/");
				string fileName = Path.GetFileNameWithoutExtension(fixPath);
				string directoryName = Path.GetDirectoryName(fixPath);
				fixPath = fileName;
				if (!string.IsNullOrEmpty(directoryName))
				{
					fixPath = directoryName + "/" + fileName;
				}
				return fixPath;
			}
		}

		/// <summary>
		/// Holds one part's request and its result: the caller fills heroModel, ids, type, scale
		/// and showWeaponEffect, the loader fills assets, paths and done flags, and the view's
		/// change methods receive the whole object.
		/// </summary>
		public class EquipData
		{
			public GameObject heroModel;

			public int equipResId;

			public int equipId;

			public EEquipType type;

			public GameObject prefab;

			public GameObject skinMesh;

			public Mesh mesh;

			public Texture2D mainTex;

			public Texture2D maskTex;

			public GameObject effect;

			public bool loadDone_Prefab;

			public bool loadDone_skinMesh;

			public bool loadDone_mesh;

			public bool loadDone_mainTex;

			public bool loadDone_maskTex;

			public bool loadDone_effect;

			public string path_prefab;

			public string path_skinMesh;

			public string path_mesh;

			public string path_mainTex;

			public string path_maskTex;

			public string path_effect;

			public bool showWeaponEffect = true;

			public Vector3 scale = Vector3.one;

			/// <summary>
			/// True only when all six parts report done, including the effect flag, which is set
			/// even when no effect is configured.
			/// </summary>
			public bool isLoadDone
			{
				get
				{
					return this.loadDone_Prefab && this.loadDone_skinMesh && this.loadDone_mesh && this.loadDone_mainTex && this.loadDone_maskTex && this.loadDone_effect;
				}
			}

			/// <summary>
			/// Drops the references and releases each asset by the path it was loaded from, through
			/// the loader that loaded it.
			/// </summary>
			public void Clear()
			{
				this.heroModel = null;
				this.prefab = null;
				this.skinMesh = null;
				this.mesh = null;
				this.mainTex = null;
				this.maskTex = null;
				this.effect = null;
				// Only paths recorded by a load are released; an entry the loader skipped has null
				// paths and releases nothing.
				if (!string.IsNullOrEmpty(this.path_prefab))
				{
					AssetLoaderManager.Instance.prefabLoader.Unload(this.path_prefab);
				}
				if (!string.IsNullOrEmpty(this.path_skinMesh))
				{
					AssetLoaderManager.Instance.prefabLoader.Unload(this.path_skinMesh);
				}
				if (!string.IsNullOrEmpty(this.path_mesh))
				{
					AssetLoaderManager.Instance.meshLoader.Unload(this.path_mesh);
				}
				if (!string.IsNullOrEmpty(this.path_mainTex))
				{
					AssetLoaderManager.Instance.textureLoader.Unload(this.path_mainTex);
				}
				if (!string.IsNullOrEmpty(this.path_maskTex))
				{
					AssetLoaderManager.Instance.textureLoader.Unload(this.path_maskTex);
				}
				if (!string.IsNullOrEmpty(this.path_effect))
				{
					AssetLoaderManager.Instance.prefabLoader.Unload(this.path_effect);
				}
			}
		}

		private EquipChgViewByMesh view = new EquipChgViewByMesh();

		private EquipChgByMesh.EquipBatchLoader loader = new EquipChgByMesh.EquipBatchLoader();

		/// <summary>
		/// Shared queue that BatchChangeEquip fills and that StartBatchChange's completion callback
		/// empties; the loader walks this same list.
		/// </summary>
		private List<EquipChgByMesh.EquipData> batchDatas = new List<EquipChgByMesh.EquipData>();

		public void Unload(GameObject heroModel)
		{
		}

		/// <summary>
		/// Queues one part without loading anything. Only negative ids are rejected here, so an id
		/// of 0 is queued but then skipped by the loader. A scale of 2 is stored as (2, 2, 2).
		/// </summary>
		public void BatchChangeEquip(GameObject heroModel, int equipId, int aEquipResId, EEquipType aType, float scale = 1f, bool showWeaponEffect = true)
		{
			if (aEquipResId < 0)
			{
				return;
			}
			EquipChgByMesh.EquipData equipData;
			this.batchDatas.Add(equipData = new EquipChgByMesh.EquipData());
			equipData.heroModel = heroModel;
			equipData.equipResId = aEquipResId;
			equipData.equipId = equipId;
			equipData.type = aType;
			equipData.showWeaponEffect = showWeaponEffect;
			equipData.scale = new Vector3(scale, scale, scale);
		}

		public void StartBatchChange(bool asyncLoad = false, Void_Void finCb = null)
		{
			// Orders the batch by ascending EEquipType value, so types 3, 1, 2 become 1, 2, 3 and
			// parts are applied in type order. List.Sort is not stable, so entries of equal type
			// may change order.
			this.batchDatas.Sort((EquipChgByMesh.EquipData data1, EquipChgByMesh.EquipData data2) => (data1.type != data2.type) ? (((int)data1.type >= (int)data2.type) ? 1 : -1) : 0);
			this.loader.BatchLoad(this.batchDatas, asyncLoad, delegate
			{
				// Applies every queued entry, including any the loader skipped, then clears the
				// shared list so the next batch starts empty.
				for (int i = 0; i < this.batchDatas.Count; i++)
				{
					this.ChangeEquip(this.batchDatas[i], this.batchDatas[i].type);
				}
				this.batchDatas.Clear();
				if (finCb != null)
				{
					finCb();
				}
			});
		}

		public void Hide(GameObject actorGo, EEquipType type)
		{
			this.view.Hide(actorGo, type);
		}

		public void Show(GameObject actorGo, EEquipType type)
		{
			this.view.Show(actorGo, type);
		}

		/// <summary>
		/// Applies one loaded part to its hero through the view: the target is set by hero and
		/// type, the prefab, mesh and texture are changed, and then the view's
		/// DestroySourceActorModel runs.
		/// </summary>
		private GameObject ChangeEquip(EquipChgByMesh.EquipData equipData, EEquipType type)
		{
			if (0 > equipData.equipResId)
			{
				return null;
			}
			GameObject equipGo = null;
			DictPartUnitRes.Model model = DictDataManager.Instance.dictPartUnitRes.GetModel(equipData.equipResId);
			// A back weapon with no PartUnitRes row still has its prefab applied, but its mesh and
			// texture are not, and null is returned instead of the prefab result.
			if (model == null && type == EEquipType.eBKWeapon)
			{
				this.view.SetChangeTarget(equipData.heroModel, equipData.type);
				equipGo = this.view.ChangePrefab(equipData);
				return null;
			}
			// A two-handed weapon is applied first as the left-hand and then as the right-hand
			// weapon. Each recursive call overwrites equipData.type, and the assignment below sets
			// it back to eDHWeapon for a final pass, so the view gets the same data three times.
			if (type == EEquipType.eDHWeapon)
			{
				this.ChangeEquip(equipData, EEquipType.eLHWeapon);
				this.ChangeEquip(equipData, EEquipType.eRHWeapon);
			}
			equipData.type = type;
			this.view.SetChangeTarget(equipData.heroModel, equipData.type);
			equipGo = this.view.ChangePrefab(equipData);
			this.view.ChangeMesh(equipData);
			this.view.ChangeTexture(equipData);
			this.view.DestroySourceActorModel();
			return equipGo;
		}

		/// <summary>
		/// Builds the hero's model with its default equips, then queues the hero's own equips and
		/// talisman as a second batch; func runs only after that batch has been applied.
		/// </summary>
		public GameObject CreateHeroActor(Hero hero, GameObject parent, bool showWeaponEffect = true, Void_Void func = null)
		{
			if (hero == null)
			{
				return null;
			}
			GameObject go = this.CreateHeroActor(hero.Id, parent);
			bool anyQueued = false;
			if (hero.Equips != null)
			{
				foreach (Equip equip in hero.Equips.Values)
				{
					// Parts with a resId of 0 are not queued.
					if (equip.Model.resId != 0)
					{
						this.BatchChangeEquip(go, equip.Model.partUnitId, equip.Model.resId, (EEquipType)equip.Model.equipType, 1f, showWeaponEffect);
						if (!anyQueued)
						{
							anyQueued = true;
						}
					}
				}
			}
			if (hero.Talisman != null && hero.Talisman.SkinId != 0)
			{
				// The talisman is queued as a back weapon, with the talisman id, its skin id as
				// the resource id, and the hero model's talisman scale.
				this.BatchChangeEquip(go, (int)hero.Talisman.talismanId, hero.Talisman.SkinId, EEquipType.eBKWeapon, hero.Model.talismanScale, showWeaponEffect);
				if (!anyQueued)
				{
					anyQueued = true;
				}
			}
			// An empty batch never reaches its completion callback, so the batch is started only
			// when something was queued; with nothing queued, func is not called at all.
			if (anyQueued)
			{
				this.StartBatchChange(false, delegate
				{
					// Once the batch is applied, the talisman's score effect, if set, is attached
					// at the body hang point.
					if (hero.Talisman != null && !string.IsNullOrEmpty(hero.Talisman.ScoreSkinId))
					{
						this.CreateEffectOnHero(go, hero.Talisman.ScoreSkinId, EBodyEffectModule.Talisman, HangPointType.BODY, showWeaponEffect);
					}
					if (func != null)
					{
						func();
					}
				});
			}
			return go;
		}

		/// <summary>
		/// Places the model under parent when one is given and resets its local position, rotation
		/// and scale; a null model is returned unchanged.
		/// </summary>
		public GameObject CreateHeroActor(int heroId, GameObject parent)
		{
			GameObject heroGo = this.CreateHeroActor(heroId);
			if (heroGo != null)
			{
				if (parent != null)
				{
					heroGo.transform.parent = parent.transform;
				}
				heroGo.transform.localPosition = Vector3.zero;
				heroGo.transform.localEulerAngles = Vector3.zero;
				heroGo.transform.localScale = Vector3.one;
			}
			return heroGo;
		}

		/// <summary>
		/// Takes the model from the object pool at "Models/" plus the hero's resource name, then
		/// queues and starts a blocking batch for the hero's default equips.
		/// </summary>
		private GameObject CreateHeroActor(int heroId)
		{
			string resoureName = Hero.GetModel(heroId).resoureName;
			string path = "Models/" + resoureName;
			GameObject heroGo = GameObjectPoolManager.Instance.GetGameObjectDirect(path, true);
			Dictionary<int, Equip> defaultEquips = EquipManager.Instance.GenerateHeroDefaultEquips(heroId);
			if (defaultEquips != null)
			{
				foreach (Equip equip in defaultEquips.Values)
				{
					if (equip.Model.resId != 0)
					{
						this.BatchChangeEquip(heroGo, equip.Model.partUnitId, equip.Model.resId, (EEquipType)equip.Model.equipType, 1f, true);
					}
				}
			}
			this.StartBatchChange(false, null);
			return heroGo;
		}

		/// <summary>
		/// Replaces one module's effect on a bone. The first child whose name contains the module
		/// name is destroyed, and the new effect is named module_effectName so the next call for
		/// that module finds it; module Talisman with effect "fx01" gives a child named
		/// "Talisman_fx01".
		/// </summary>
		public void CreateEffectOnHero(GameObject heroModel, string effectName, EBodyEffectModule module, HangPointType boneType, bool showEffect = true)
		{
			if (showEffect && null != heroModel)
			{
				IMono_Player monoPlayer = heroModel.GetComponent<IMono_Player>();
				if (monoPlayer == null)
				{
					return;
				}
				Transform boneTrans = monoPlayer.GetBoneTrans(boneType);
				if (boneTrans == null)
				{
					return;
				}
				if (boneTrans.childCount > 0)
				{
					foreach (Transform child in boneTrans)
					{
						if (child.name.Contains(module.ToString()))
						{
							Object.Destroy(child.gameObject);
							break;
						}
					}
				}
				// An empty effect name only removes the old effect.
				if (string.IsNullOrEmpty(effectName))
				{
					return;
				}
				string effectPath = string.Format("Effect/gongyong_texiao/{0}", effectName);
				GameObject effectPrefab = AssetLoaderManager.Instance.prefabLoader.LoadBlock(effectPath);
				if (effectPrefab != null)
				{
					GameObject effectGo = Object.Instantiate<GameObject>(effectPrefab);
					effectGo.name = module + "_" + effectName;
					effectGo.transform.parent = boneTrans;
					effectGo.transform.localPosition = Vector3.zero;
					effectGo.transform.localRotation = Quaternion.identity;
					effectGo.transform.localScale = Vector3.one;
				}
			}
		}
	}
}
