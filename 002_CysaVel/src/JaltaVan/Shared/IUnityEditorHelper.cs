using System;
using UnityEngine;

#if UNITY_EDITOR
using JaltaVan.UI;
#endif

namespace JaltaVan.Shared {
	public interface IUnityEditorHelper {
		void AddUpdateListener(System.Action listener);
		void RemoveUpdateListener(System.Action listener);
		bool IsPrefab(GameObject testObject);
	}
}
