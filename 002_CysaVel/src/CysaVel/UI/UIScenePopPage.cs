/*
 * Shows a scene popup whose content prefab is picked by scene id. Init finds the first popup text
 * entry with that scene id, loads its prefab, places an instance under objBg with identity
 * transform and keeps the path; closing the page unloads that resource.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIScenePopPage : UIPage
    {
        public GameObject objBg;
        string m_resPath = string.Empty;
        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public override void DoClose()
        {
            base.DoClose();
            // Release runs after the base close, so the loaded resource is freed whenever the page
            // closes.
            Release();
        }

        public override void Close()
        {
            base.Close();
        }

        public void SetObjShow(bool isShow)
        {
            objBg.SetActive(isShow);
        }

        public void Init(int sceneId)
        {
            // Stops at the first match, and nothing is added when no entry matches.
            foreach (var item in DictDataManager.Instance.dictPopSceneText.Dict)
            {
                if (sceneId == item.Value.SceneId)
                {
                    m_resPath = item.Value.resPath;
                    GameObject oPrefab = Resources.Load(item.Value.resPath, typeof(GameObject)) as GameObject;
                    GameObject effect = UITools.CreatObj(oPrefab);
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localRotation = Quaternion.identity;
                    effect.transform.localScale = Vector3.one;
                    UITools.AddChildSafe(effect, objBg);
                    break;
                }
            }
        }

        public void Release()
        {
            AssetLoad.ResourceManager.Instance.UnloadResource(m_resPath);
        }
    }
}
