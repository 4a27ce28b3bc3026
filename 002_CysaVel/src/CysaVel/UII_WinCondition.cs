/*
 * Holds description labels and lit and unlit star sprites in public lists that start empty; no
 * behaviour is defined here.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class UII_WinCondition : MonoBehaviour
    {
        public List<UILabel> desc = new List<UILabel>();
        public List<UISprite> lightStars = new List<UISprite>();
        public List<UISprite> unlitStars = new List<UISprite>();
    }
}
