// Stand-in for the dissolve-effect sample component; the files read from its template prefab only
// the shader, edge colour and pattern texture it holds.
using UnityEngine;

public class DissolveOnClick : MonoBehaviour
{
    public Shader dissolveShader;
    public Color dissolveEmissionColor = Color.white;
    public Texture dissolvePattern;
}
