/*
 * Draws an elliptical mask into a new RGBA texture and sets it as the UITexture's main texture. It
 * draws at 100 by 100 on Start, then at the widget's size whenever its local position changes.
 * Pixels that CommonUtil.PointInEllipse accepts are clear and the rest black, and the previous
 * generated texture is destroyed after the swap.
 */
using UnityEngine;
using Battle.Engine;

public class TestDynamicTexture : MonoBehaviour {

    Vector3 lastPos;
    Texture2D dynamicTex;

    void Start()
    {
        ShowDynamic(100, 100);
    }
    
    void Update()
    {
        // lastPos starts at zero, so the first Update redraws unless the object sits at the local
        // origin.
        if(transform.localPosition != lastPos)
        {
            lastPos = transform.localPosition;

            ShowDynamic(GetComponent<UITexture>().width, GetComponent<UITexture>().height);
        }
    }

    void ShowDynamic(int width, int length)
    {
        Texture2D tex = new Texture2D(width, length, TextureFormat.RGBA32, false);
        Vector3 center = new Vector3(width / 2, 0, length / 2);

        Vector3 forward = new Vector3(0, 0, 1);
        Vector3 right = new Vector3(1, 0, 0);
        // Semi-axes are half the size, and each pixel is also passed with its offset from the
        // centre. At 100 by 100, pixel (80, 50) gives offset (30, 0).
        float semiX = width * 0.5f;
        float semiY = length * 0.5f;
        for (int i = 0; i < width; i++)
        {
            float x = i;
            for (int j = 0; j < length; j++)
            {
                float y = j;
                Vector3 forward_scale = new Vector3(x, 0, y);

                if (CommonUtil.PointInEllipse(forward_scale, semiX, semiY, x - semiX, y - semiY))
                {
                    tex.SetPixel(i, j, Color.clear);
                }
                else
                {
                    tex.SetPixel(i, j, Color.black);
                }
            }
        }

        tex.Apply();
        GetComponent<UITexture>().mainTexture = tex;
        // The old texture is destroyed only after the new one is assigned, so the widget is never
        // left pointing at a destroyed texture.
        if (dynamicTex != null)
        {
            Destroy(dynamicTex);
        }
        dynamicTex = tex;
    }
}
