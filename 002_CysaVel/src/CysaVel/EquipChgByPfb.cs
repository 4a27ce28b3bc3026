/*
 * Builds hero models and swaps equipment onto them by loading each part as a whole prefab, plus
 * its weapon effect, and handing it to a view. BatchChangeEquip queues parts into a shared list.
 * StartBatchChange sorts that list by equipment type and passes it to BatchLoader, whose coroutine
 * loads each entry's assets, either blocking or async, and then calls back to apply every entry
 * through ChangeEquip and clear the list. CreateHeroActor takes a pooled model and batches its
 * default equips, and the Hero overload queues the hero's own equips and talisman as a second
 * batch.
 */
using System.Collections.Generic;
using System.IO;
using Battle;
using UnityEngine;

namespace CysaVel
{
	public class EquipChgByPfb : EquipChanger
	{
		/// <summary>
		/// Holds one part's request and its result; isLoadDone needs only the prefab and effect
		/// flags.
		/// </summary>
		public class EquipData
		{
			public GameObject heroModel;

			public int equipResId;

			public int equipId;

			public EEquipType type;

			public GameObject prefab;

			public GameObject effect;

			public bool loadDone_Prefab;

			public bool loadDone_effect;

			public string path_prefab;

			public string path_effect;

			public bool showWeaponEffect = true;

			public bool isLoadDone
			{
				get
				{
					return this.loadDone_Prefab && this.loadDone_effect;
				}
			}
		}

		/// <summary>
		/// Loads each queued entry's prefab and optional effect in turn on a coroutine, then calls
		/// the completion callback once.
		/// </summary>
		private class BatchLoader
		{
			private List<EquipChgByPfb.EquipData> batchEquipDatas;

			private bool isLoadAsync;

			private Void_Void loadDoneCb;

			private EquipChgByPfb.EquipData currLoadEquipData;

			public void BatchLoad(List<EquipChgByPfb.EquipData> equipDatas, bool asyncLoad, Void_Void finCb)
			{
				// No coroutine runs for a null or empty list, so finCb is not called.
				if (equipDatas == null || equipDatas.Count <= 0)
				{
					return;
				}
				this.batchEquipDatas = equipDatas;
				this.isLoadAsync = asyncLoad;
				this.loadDoneCb = finCb;
				RunCoroutine.Run(this.LoadCoroutine());
			}

			private System.Collections.IEnumerator LoadCoroutine()
			{
				int i;
				for (i = 0; i < this.batchEquipDatas.Count; i++)
				{
					this.currLoadEquipData = this.batchEquipDatas[i];
					// Entries with an id of zero or less, or with no PartUnitRes row, are skipped
					// but stay in the list for the completion callback.
					if (this.currLoadEquipData.equipResId > 0)
					{
						DictPartUnitRes.Model row = DictDataManager.Instance.dictPartUnitRes.GetModel(this.currLoadEquipData.equipResId);
						if (row == null)
						{
							LogFact.Inst().LogError("error! invalid equipResId=" + this.currLoadEquipData.equipResId + " when find in PartUnitRes!");
						}
						else
						{
							// Async callbacks write through currLoadEquipData when they fire; the
							// wait loop below keeps that field on this entry until both flags are
							// set.
							if (this.isLoadAsync)
							{
								string path = this.FixPath("Models/" + row.prefab);
								this.currLoadEquipData.path_prefab = path;
								AssetLoaderManager.Instance.prefabLoader.LoadAsync(path, delegate(UnityEngine.Object obj)
								{
									this.currLoadEquipData.prefab = (obj as GameObject);
									this.currLoadEquipData.loadDone_Prefab = true;
								});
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
								// Blocking loads return before the next line runs, so both flags
								// are already set and the wait loop does not yield.
								string path = this.FixPath("Models/" + row.prefab);
								this.currLoadEquipData.path_prefab = path;
								this.currLoadEquipData.prefab = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
								this.currLoadEquipData.loadDone_Prefab = true;
								if (!string.IsNullOrEmpty(row.weapon_effect))
								{
									path = this.FixPath("Effect/" + row.weapon_effect);
									this.currLoadEquipData.path_effect = path;
									this.currLoadEquipData.effect = AssetLoaderManager.Instance.prefabLoader.LoadBlock(path);
								}
								this.currLoadEquipData.loadDone_effect = true;
							}
							while (!this.currLoadEquipData.isLoadDone)
							{
								yield return new WaitForEndOfFrame();
							}
							this.currLoadEquipData = null;
						}
					}
				}
				// Runs once, after the last entry, and this is where StartBatchChange applies the
				// batch.
				if (this.loadDoneCb != null)
				{
					this.loadDoneCb();
				}
				yield break;
			}

			/// <summary>
			/// Normalises separators, drops the extension and rebuilds the directory plus the file
			/// name, so "Effect/hit.prefab" gives "Effect/hit". The directory goes through Replace
			/// again because Path.GetDirectoryName returns the platform separator, such as a
			/// backslash on Windows.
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
					fixPath = directoryName.Replace("\\", "/") + "/" + fileName;
				}
				return fixPath;
			}
		}

		private EquipChgByPfb.BatchLoader loader = new EquipChgByPfb.BatchLoader();

		private EquipChgViewByPfb view = new EquipChgViewByPfb();

		private List<EquipChgByPfb.EquipData> batchDatas = new List<EquipChgByPfb.EquipData>();

		/// <summary>
		/// Ids of zero or less are rejected, so every queued entry has a positive id.
		/// </summary>
		public void BatchChangeEquip(GameObject heroModel, int equipId, int aEquipResId, EEquipType aType, float scale = 1f, bool showWeaponEffect = true)
		{
			if (aEquipResId <= 0)
			{
				return;
			}
			EquipChgByPfb.EquipData equipData;
			this.batchDatas.Add(equipData = new EquipChgByPfb.EquipData());
			equipData.heroModel = heroModel;
			equipData.equipResId = aEquipResId;
			equipData.equipId = equipId;
			equipData.type = aType;
			equipData.showWeaponEffect = showWeaponEffect;
		}

		public void StartBatchChange(bool asyncLoad = false, Void_Void finCb = null)
		{
			// Sorts by ascending EEquipType value; Sort is not stable, so entries of equal type
			// may swap places.
			this.batchDatas.Sort((EquipChgByPfb.EquipData data1, EquipChgByPfb.EquipData data2) => (data1.type != data2.type) ? (((int)data1.type >= (int)data2.type) ? 1 : -1) : 0);
			this.loader.BatchLoad(this.batchDatas, asyncLoad, delegate
			{
				// Applies every entry, then clears the shared list for the next batch.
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

		public void Unload(GameObject heroModel)
		{
		}

		/// <summary>
		/// Builds the model with its default equips, then queues the hero's equips and talisman as
		/// a second batch.
		/// </summary>
		public GameObject CreateHeroActor(Hero hero, GameObject parent, bool showWeaponEffect = true, Void_Void finCb = null)
		{
			if (hero == null)
			{
				return null;
			}
			bool anyQueued = false;
			GameObject heroGo = this.CreateHeroActor(hero.Id, parent);
			if (hero.Equips != null)
			{
				foreach (Equip equip in hero.Equips.Values)
				{
					if (equip.Model.resId != 0)
					{
						this.BatchChangeEquip(heroGo, equip.Model.partUnitId, equip.Model.resId, (EEquipType)equip.Model.equipType, 1f, showWeaponEffect);
						if (!anyQueued)
						{
							anyQueued = true;
						}
					}
				}
			}
			if (hero.Talisman != null && hero.Talisman.SkinId != 0)
			{
				// The talisman is queued as a back weapon, with the talisman id and its skin id as
				// the resource id.
				this.BatchChangeEquip(heroGo, (int)hero.Talisman.talismanId, hero.Talisman.SkinId, EEquipType.eBKWeapon, hero.Model.talismanScale, showWeaponEffect);
				if (!anyQueued)
				{
					anyQueued = true;
				}
			}
			// When nothing was queued, StartBatchChange is skipped and finCb is not called.
			if (anyQueued)
			{
				// finCb is passed on and invoked once every part has been applied.
				this.StartBatchChange(false, finCb);
			}
			return heroGo;
		}

		public GameObject CreateHeroActor(int heroId, GameObject parent)
		{
			GameObject heroGo = this.CreateHeroActor(heroId);
			// heroGo is dereferenced without a null check, so a pool miss would throw here.
			if (parent != null)
			{
				heroGo.transform.parent = parent.transform;
			}
			heroGo.transform.localPosition = Vector3.zero;
			heroGo.transform.localEulerAngles = Vector3.zero;
			heroGo.transform.localScale = Vector3.one;
			return heroGo;
		}

		/// <summary>
		/// Takes the pooled model at "Models/" plus the hero's resource name and starts a blocking
		/// batch for its default equips.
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
		/// Applies one part through the view, changing only the prefab; a part with no positive id
		/// or no PartUnitRes row returns null.
		/// </summary>
		private GameObject ChangeEquip(EquipChgByPfb.EquipData equipData, EEquipType type)
		{
			if (0 >= equipData.equipResId)
			{
				return null;
			}
			GameObject result = null;
			DictPartUnitRes.Model model = DictDataManager.Instance.dictPartUnitRes.GetModel(equipData.equipResId);
			if (model == null)
			{
				return null;
			}
			// A two-handed weapon is applied as the left-hand weapon, then the right-hand weapon,
			// then with its type set back to eDHWeapon, so the view gets the same data three
			// times.
			if (type == EEquipType.eDHWeapon)
			{
				this.ChangeEquip(equipData, EEquipType.eLHWeapon);
				this.ChangeEquip(equipData, EEquipType.eRHWeapon);
			}
			equipData.type = type;
			this.view.SetChangeTarget(equipData.heroModel, equipData.type);
			result = this.view.ChangePrefab(equipData);
			this.view.DestroySourceActorModel();
			return result;
		}

		public void CreateEffectOnHero(GameObject heroModel, string effectName, EBodyEffectModule module, HangPointType boneType, bool showEffect)
		{
		}
	}
}
