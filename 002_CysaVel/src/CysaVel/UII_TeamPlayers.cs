/*
 * Holds per-member widget lists for a team panel: role objects, portraits, level and name labels,
 * HP and MP sliders, and highlight objects. Nothing here ties the list lengths together, so code
 * that uses one index across them must keep them equal.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class UII_TeamPlayers : MonoBehaviour
    {
        public List<GameObject> teamRoles = new List<GameObject>();

        public List<UITexture> headPic = new List<UITexture>();
        public List<UILabel> levelTxt = new List<UILabel>();
        public List<UISlider> hpSlider = new List<UISlider>();
        public List<UISlider> mpSlider = new List<UISlider>();
        public List<UILabel> nameTxt = new List<UILabel>();
        public List<GameObject> Hplight = new List<GameObject>();
        public List<GameObject> Mplight = new List<GameObject>();

    }
}
