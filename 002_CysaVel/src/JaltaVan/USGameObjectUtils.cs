/*
 * Thin wrappers around a GameObject's own active flag. Toggling reads activeSelf, so an object
 * hidden only by an inactive parent counts as active and gets switched off.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace JaltaVan
{
    public class USGameObjectUtils
    {
        public static void ToggleObjectActive(GameObject GO)
        {
            GO.SetActive(!IsObjectActive(GO));
        }

        public static void SetObjectActive(GameObject GO, bool active)
        {
            GO.SetActive(active);
        }

        public static bool IsObjectActive(GameObject GO)
        {
            return GO.activeSelf;
        }
    }
}
