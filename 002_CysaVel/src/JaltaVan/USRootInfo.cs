/*
 * Prepares a story root. Init walks the hierarchy below this object, has USActorRootUtil load
 * sub-objects for each USActorRoot found, attaches up to three story prefabs from the usPrefabPath
 * fields, and then resolves firstUS and lastUS from relative paths. Since the prefabs are parented
 * before CheckFirstAndLastUS runs, the play paths may point into the loaded prefabs. Failures are
 * logged through LogFact and leave the matching reference null instead of throwing.
 */
using CysaVel;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JaltaVan
{
	public class USRootInfo : MonoBehaviour
	{
		/// <summary>
		/// Filled in by Init rather than serialized; stays null until Init runs or when resolution
		/// fails.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public USSequencer firstUS;

		[NonSerialized]
		[HideInInspector]
		public USSequencer lastUS;

		/// <summary>
		/// Path relative to this object, resolved with USActorRootUtil.FindChildByRelPath.
		/// </summary>
		public string firstPlayUSPath = string.Empty;

		/// <summary>
		/// Optional; when empty, the last sequencer is taken to be the first one.
		/// </summary>
		public string lastPlayUSPath = string.Empty;

		public string usPrefabPath1 = string.Empty;

		public string usPrefabPath2 = string.Empty;

		public string usPrefabPath3 = string.Empty;

		private void Awake()
		{
		}

		public void Init()
		{
			List<USActorRoot> actorRoots = new List<USActorRoot>();
			// Actor roots are collected before any prefab is loaded, so USActorRoots inside the
			// story prefabs are not processed here.
			this.GetAllChildWithActorRoot(base.gameObject.transform, actorRoots);
			foreach (USActorRoot actorRoot in actorRoots)
			{
				USActorRootUtil.LoadActorRootSubObj(actorRoot.gameObject.transform);
			}
			if (!string.IsNullOrEmpty(this.usPrefabPath1))
			{
				this.LoadUSStoryPrefab(this.usPrefabPath1, base.gameObject.transform);
			}
			if (!string.IsNullOrEmpty(this.usPrefabPath2))
			{
				this.LoadUSStoryPrefab(this.usPrefabPath2, base.gameObject.transform);
			}
			if (!string.IsNullOrEmpty(this.usPrefabPath3))
			{
				this.LoadUSStoryPrefab(this.usPrefabPath3, base.gameObject.transform);
			}
			this.CheckFirstAndLastUS();
		}

		/// <summary>
		/// Depth-first, pre-order search that also includes parent itself.
		/// </summary>
		private void GetAllChildWithActorRoot(Transform parent, List<USActorRoot> comps)
		{
			USActorRoot actorRoot = parent.gameObject.GetComponent<USActorRoot>();
			if (actorRoot != null)
			{
				comps.Add(actorRoot);
			}
			int childCount = parent.childCount;
			for (int i = 0; i < childCount; i++)
			{
				Transform child = parent.GetChild(i);
				this.GetAllChildWithActorRoot(child, comps);
			}
		}

		private void Start()
		{
		}

		private void LoadUSStoryPrefab(string sPath, Transform parent)
		{
			GameObject storyObj = USActorRootUtil.LoadManagedObj(sPath);
			if (storyObj == null)
			{
				LogFact.Inst().LogError("load usstory prefab failed!: " + sPath);
			}
			else
			{
				USActorRootUtil.RemoveCloneFromName(storyObj);
				// Resets the local transform so the prefab sits exactly at the root's origin with
				// no rotation or scaling.
				storyObj.transform.parent = parent;
				storyObj.transform.localPosition = Vector3.zero;
				storyObj.transform.localRotation = Quaternion.identity;
				storyObj.transform.localScale = Vector3.one;
			}
		}

		private void CheckFirstAndLastUS()
		{
			// Cleared first so a repeated Init cannot keep references from an earlier run.
			this.firstUS = null;
			this.lastUS = null;
			if (string.IsNullOrEmpty(this.firstPlayUSPath))
			{
				LogFact.Inst().LogError("USRootInfo invalid firstPlayUSPath! name: " + base.gameObject.name);
			}
			else
			{
				// The last sequencer is looked up only when the first object is found; otherwise
				// lastUS stays null.
				GameObject usObj = USActorRootUtil.FindChildByRelPath(base.gameObject, this.firstPlayUSPath);
				if (usObj == null)
				{
					LogFact.Inst().LogError("USRootInfo can not find  first us obj! " + this.firstPlayUSPath);
				}
				else
				{
					this.firstUS = usObj.GetComponent<USSequencer>();
					if (this.firstUS == null)
					{
						LogFact.Inst().LogError("USRootInfo first us obj not has USSequencer component! " + this.firstPlayUSPath);
					}
					if (string.IsNullOrEmpty(this.lastPlayUSPath))
					{
						// The path is written back, so a later Init sees lastPlayUSPath as set and
						// resolves it by path.
						this.lastPlayUSPath = this.firstPlayUSPath;
						this.lastUS = this.firstUS;
					}
					else
					{
						usObj = USActorRootUtil.FindChildByRelPath(base.gameObject, this.lastPlayUSPath);
						if (usObj == null)
						{
							LogFact.Inst().LogError("USRootInfo can not find last us obj! " + this.lastPlayUSPath);
						}
						else
						{
							this.lastUS = usObj.GetComponent<USSequencer>();
							if (this.lastUS == null)
							{
								LogFact.Inst().LogError("USRootInfo last us obj not has USSequencer component! " + this.lastPlayUSPath);
							}
						}
					}
				}
			}
		}
	}
}
