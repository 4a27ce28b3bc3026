/*
 * Row of star sprites. Init lights the first lightingStar sprites and dims the rest, and
 * ShowEffect attaches a sparkle effect to those same first stars.
 */
using CysaVel.UI;
using System.Collections.Generic;
using UnityEngine;

public class PerfectionStars : MonoBehaviour
{
    public List<UISprite> stars;

    public void Init(int lightingStar)
    {
        int star = lightingStar;
        // With five stars and lightingStar 3, stars 0 to 2 are lit and 3 and 4 are dim. A value
        // above the count lights all of them, and zero or less dims all of them.
        for (int i = 0; i < stars.Count; i++)
        {
            if (star>0)
            {
                stars[i].spriteName = "pu_img_xx_4";
            }
            else
            {
                stars[i].spriteName = "pu_img_xx_9";
            }
            star--;
        }
    }
    public void ShowEffect(int lightingStar)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            // The loop stops at the first unlit position. Each call adds new effect objects under
            // the stars without removing earlier ones.
            if (lightingStar > 0)
            {
                GameObject uIEffect = UITools.CreatEffect("xilianchenggong_xingxing");
                UITools.AddChildSafe(uIEffect, stars[i].gameObject);
            }
            else
            {
                return;
            }
            lightingStar--;
        }
    }
}
