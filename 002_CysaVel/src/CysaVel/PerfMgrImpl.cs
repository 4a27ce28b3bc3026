/*
 * Tracks the current performance level, saves it with PlayerPrefs, and pushes changes to
 * registered components, Unity's quality settings, scene VisibleObjects and change listeners. The
 * constructor loads the saved level and priority. Components join through RegisterComp and leave
 * through UnRegisterComp, as PerfCompBase and PerfCompMono do. SetPerfLv is the central path: it
 * resolves eNone through DetectDevice, stores the level, notifies components, sets the Unity
 * quality level, saves, updates VisibleObjects and then fires callbacks. GetVisibleLayer and the
 * quality conversion helpers only read or translate the level.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    public class PerfMgrImpl : IPerfMgr
    {
        /// <summary>
        /// PlayerPrefs keys for the saved level and the saved priority.
        /// </summary>
        private const string strOption = "quality";
        private const string strPriorty = "quality_prior";

        private EPerfLv curPerfLv;
        private EPriority curPriority;

        private LinkedList<IPerfComp> perfComps;

        //on lv change
        private Void_Void _onLvChange;

        public PerfMgrImpl()
        {
            perfComps = new LinkedList<IPerfComp>();

            // With no saved key this is eNone until SetPerfLv runs, and GetVisibleLayer then
            // returns C.
            curPerfLv = LoadOption();
            curPriority = LoadPriority();
        }

        public void OnLvChange(Void_Void cb, bool register)
        {
            if (register)
            {
                // Standard delegate rules: adding the same callback twice makes it run twice per
                // change, and each removal takes out one copy.
                _onLvChange += cb;
            }
            else
            {
                _onLvChange -= cb;
            }
        }

        public void Start()
        {

        }

        public void ShutDown()
        {
            // Clears registrations without notifying components; callbacks in _onLvChange are
            // kept.
            perfComps.Clear();
        }

        public void SetPerfLv(EPerfLv lv, EPriority prior)
        {
            Debug.Log(string.Format("SetPerfLv: {0}, {1}", lv.ToString(), prior.ToString()));

            if (lv == EPerfLv.eNone)
            {
                // eNone means auto-detect; DetectDevice returns eNormal.
                lv = DetectDevice();
            }

            curPerfLv = lv;

            foreach (var comp in perfComps)
            {
                if (comp == null)
                {
                    continue;
                }

                // Components must not register or unregister inside their SetPerfLv, since
                // changing a LinkedList during foreach throws.
                comp.SetPerfLv(lv);
            }

            SetUnityQuality(lv);

            // Saves the resolved level, so eNone is not stored here; prior is saved as given.
            SaveOption(lv, prior);

            List<VisibleObject> kInvisibleObjectlist = new List<VisibleObject>();
            // FindObjectsOfType returns only active objects, so inactive VisibleObjects keep their
            // old level.
            var visibleObjects = GameObject.FindObjectsOfType<VisibleObject>();
            foreach (VisibleObject it in visibleObjects)
            {
                kInvisibleObjectlist.Add(it);
                Debug.Log(it.name);
            }

            // Only eBad, eNormal and eGood are forwarded; any other level leaves VisibleObjects
            // unchanged.
            for (int i = 0; i < kInvisibleObjectlist.Count; i++)
            {
                if (lv == EPerfLv.eBad)
                {
                    kInvisibleObjectlist[i].SetPerfLv(EPerfLv.eBad);
                }
                else if (lv == EPerfLv.eNormal)
                {
                    kInvisibleObjectlist[i].SetPerfLv(EPerfLv.eNormal);
                }
                else if (lv == EPerfLv.eGood)
                {
                    kInvisibleObjectlist[i].SetPerfLv(EPerfLv.eGood);
                }
            }

            // Listeners run last, after components, quality settings and saved prefs already
            // reflect the new level.
            if (_onLvChange != null)
            {
                _onLvChange();
            }
        }

        public EPerfLv DetectDevice()
        {
            EPerfLv lv = EPerfLv.eNormal;

            return lv;
        }

        public void AutoPerfLv()
        {
            SetPerfLv(DetectDevice(), EPriority.eAuto);
        }

        public EPerfLv GetPerfLv()
        {
            return curPerfLv;
        }

        public VisibleLayer GetVisibleLayer()
        {
            // C is the result for eNone or any level not listed below.
            VisibleLayer visibleLayer = VisibleLayer.C;

            switch (curPerfLv)
            {
                case EPerfLv.eBad:
                    {
                        visibleLayer = VisibleLayer.A;
                    }
                    break;
                case EPerfLv.eNormal:
                    {
                        visibleLayer = VisibleLayer.B;
                    }
                    break;
                case EPerfLv.eGood:
                    {
                        visibleLayer = VisibleLayer.C;
                    }
                    break;
            }

            return visibleLayer;
        }

        public void RegisterComp(IPerfComp comp)
        {
            perfComps.AddLast(comp);
        }

        public void UnRegisterComp(IPerfComp comp)
        {
            perfComps.Remove(comp);
        }

        public EPerfLv LoadOption()
        {
            if (PlayerPrefs.HasKey(strOption))
            {
                // The stored int is cast straight back to the enum; a missing key yields eNone.
                return (EPerfLv)PlayerPrefs.GetInt(strOption);
            }

            return EPerfLv.eNone;
        }

        public void SaveOption(EPerfLv lv, EPriority prior)
        {
            PlayerPrefs.SetInt(strOption, (int)lv);
            PlayerPrefs.SetInt(strPriorty, (int)prior);
        }

        public EPriority LoadPriority()
        {
            // A missing key gives 0 cast to EPriority.
            return (EPriority)PlayerPrefs.GetInt(strPriorty, 0);
        }

        /// <summary>
        /// Maps 3, 2 and 1 to eGood, eNormal and eBad; any other int, for example 0 or 5, falls
        /// back to eNormal.
        /// </summary>
        public EPerfLv QualityToPerfLv(int quality)
        {
            EPerfLv lv = EPerfLv.eNormal;

            switch (quality)
            {
                case 3:
                    {
                        lv = EPerfLv.eGood;
                    }
                    break;
                case 2:
                    {
                        lv = EPerfLv.eNormal;
                    }
                    break;
                case 1:
                    {
                        lv = EPerfLv.eBad;
                    }
                    break;
            }

            return lv;
        }

        public int PerfLvToQuality(EPerfLv lv)
        {
            // Inverse of QualityToPerfLv; unmatched levels such as eNone log a warning and return
            // 0, so the starting -1 is never returned.
            int quality = -1;

            switch (lv)
            {
                case EPerfLv.eBad:
                    {
                        quality = 1;
                    }
                    break;
                case EPerfLv.eNormal:
                    {
                        quality = 2;
                    }
                    break;
                case EPerfLv.eGood:
                    {
                        quality = 3;
                    }
                    break;
                default:
                    {
                        LogFact.Inst().LogWarning("error! invalid EPerfLv=" + lv);
                        quality = 0;
                    }
                    break;
            }

            return quality;
        }



        /// <summary>
        /// Unity's quality index here is zero-based and differs from PerfLvToQuality's 1 to 3
        /// scale: eGood gives 2 here but 3 there.
        /// </summary>
        private void SetUnityQuality(EPerfLv lv)
        {
            int quality = 0;

            switch (lv)
            {
                case EPerfLv.eBad:
                    {
                        quality = 0;
                    }
                    break;
                case EPerfLv.eNormal:
                    {
                        quality = 1;
                    }
                    break;
                case EPerfLv.eGood:
                    {
                        quality = 2;
                    }
                    break;
                default:
                    {
                        quality = 0;
                    }
                    break;
            }

            // Skips the call when already at that index; true lets Unity apply expensive changes
            // such as anti-aliasing.
            if (QualitySettings.GetQualityLevel() != quality)
            {
                QualitySettings.SetQualityLevel(quality, true);
            }
        }
    }
}
