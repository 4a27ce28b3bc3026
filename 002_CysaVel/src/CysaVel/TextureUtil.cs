/*
 * Builds a transparent ARGB32 texture whose four corner squares are filled with the mask colour,
 * and makes it the given UITexture's main texture.
 */
using UnityEngine;

namespace CysaVel
{
    public class TextureUtil
    {
        public TextureUtil()
        {
        }

        public static void SetQuareMask(UITexture ut, int width, int length, Color maskColor)
        {
            Texture2D map = new Texture2D(width, length, TextureFormat.ARGB32, false);
            for (int i = 0; i < width; ++i)
            {
                for (int j = 0; j < length; ++j)
                {
                    // A pixel gets the mask colour when it lies near an edge on both axes. With
                    // width 100, the left corners take columns 0 to 10 (eleven columns) and the
                    // right corners take columns 90 to 99 (ten columns).
                    if (((i <= 10) && (j <= 10)) || (((width - i) <= 10) && ((length - j) <= 10)) || (((i <= 10) && ((length - j) <= 10)) || (((width - i) <= 10) && (j <= 10))))
                    {
                        map.SetPixel(i, j, maskColor);
                    }
                    else
                    {
                        map.SetPixel(i, j, Color.clear);
                    }
                }
            }
            map.Apply();
            ut.mainTexture = map;
        }
    }
}
