/*
 * Scene transition overlay. Init shows a random loading tip and a percent, slides the top and
 * bottom bars in and hides the scene root. Refresh updates the percent. Close slides the bars
 * back, shows the scene root and ends with the overlay destroyed. Ani starts the tweens, and
 * AniDone acts half a second later: on open it loads the scene's background effect, and on close
 * it unloads that effect and destroys this object.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using System.Collections; 

namespace CysaVel.UI
{
    public class UITransSceneProgressPage:MonoBehaviour
    {
        public UILabel m_title;
        public UILabel m_countPer;

        public GameObject m_TitleAni;
        public GameObject m_bomAni;
        public GameObject m_topAni;
        public GameObject m_bgEffect;

        private int m_sceneID;
        /// <summary>
        /// Path of the background effect, found by AniDone on open and unloaded on close; it stays
        /// empty if no entry matches the scene id.
        /// </summary>
        private string m_resPath = string.Empty;

        public void Init(int count, int sceneId)
        {
            m_title.text = UICommon.GetRandLoadingTips();
            m_sceneID = sceneId;
            // A count of 0 clears the percent and hides the tip; any other count shows as, for
            // example, "45%".
            if (count == 0)
            { 
                m_countPer.text = string.Empty;
                m_title.gameObject.SetActive(false);
            }
            else
            { 
                m_countPer.text = count + "%";
                m_title.gameObject.SetActive(true);
            }
            Ani(true);
            UIPageManager.Instance.HideSceneRoot(true);
        }

        public void Refresh(int count)
        {
            if (count == 0)
            { 
                m_countPer.text = string.Empty;
                m_title.gameObject.SetActive(false);
            }
            else
            { 
                m_countPer.text = count + "%";
                m_title.gameObject.SetActive(true);
            }
        }

        public void Close()
        {
            Ani(false);
            UIPageManager.Instance.HideSceneRoot(false);
        }


        /// <summary>
        /// Tweens start from the current positions. Opening moves the bottom bar up 34 and the top
        /// bar down 33 over 0.5 s and fades the title in over 0.2 s; closing reverses each step.
        /// </summary>
        private void Ani(bool isopen)
        {
            TweenPosition utpBom = UITools.AddTweenAni(m_bomAni, UITools.TweenerType.POS) as TweenPosition;
            TweenPosition utpTop = UITools.AddTweenAni(m_topAni, UITools.TweenerType.POS) as TweenPosition;
            TweenAlpha uatTitle = UITools.AddTweenAni(m_TitleAni, UITools.TweenerType.ALPHA) as TweenAlpha;
            utpBom.from = new Vector3(utpBom.transform.localPosition.x, utpBom.transform.localPosition.y, utpBom.transform.localPosition.z);
            utpTop.from = new Vector3(utpTop.transform.localPosition.x, utpTop.transform.localPosition.y, utpTop.transform.localPosition.z);
            if (isopen)
            {
                utpBom.to = new Vector3(utpBom.transform.localPosition.x, utpBom.transform.localPosition.y +34, utpBom.transform.localPosition.z);
                utpTop.to = new Vector3(utpTop.transform.localPosition.x, utpTop.transform.localPosition.y - 33, utpTop.transform.localPosition.z);
                uatTitle.from = 0;
                uatTitle.to = 1;
            }
            else
            {
                utpBom.to = new Vector3(utpBom.transform.localPosition.x, utpBom.transform.localPosition.y - 34, utpBom.transform.localPosition.z);
                utpTop.to = new Vector3(utpTop.transform.localPosition.x, utpTop.transform.localPosition.y + 33, utpTop.transform.localPosition.z);
                uatTitle.from = 1;
                uatTitle.to = 0;
            }
            utpBom.duration = 0.5f;
            utpTop.duration = 0.5f;
            uatTitle.duration = 0.2f;
            StartCoroutine(AniDone(isopen));
        }

        IEnumerator AniDone(bool isOpen)
        { 
            // Waits 0.5 s, the length of the bar tweens, before acting.
            yield return new WaitForSeconds(0.5f);
            if (!isOpen)
            {
                AssetLoad.ResourceManager.Instance.UnloadResource(m_resPath);
                DestroyImmediate(gameObject);
            }
            else
            {
                // The first entry in dictPopSceneText whose SceneId matches sets the path. If its
                // prefab is found in Resources, it is instantiated with a reset transform under
                // m_bgEffect.
                foreach (var item in DictDataManager.Instance.dictPopSceneText.Dict)
                {
                    if (m_sceneID == item.Value.SceneId)
                    { 
                        m_resPath = item.Value.resPath;
                        GameObject Boom = Resources.Load(m_resPath, typeof(GameObject)) as GameObject;
                        if (Boom != null)
                        {
                            GameObject go = UITools.CreatObj(Boom);
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localRotation = Quaternion.identity;
                            go.transform.localScale = Vector3.one;
                            UITools.AddChildSafe(go, m_bgEffect);
                        }
                        break;
                    }
                }
            }
        }
    }
} 
