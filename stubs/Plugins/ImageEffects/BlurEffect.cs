// Stand-in for the standard-assets blur image effect on a camera; it holds the blur shader the files
// hand it, and renders nothing.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
    public Shader blurShader;
}
