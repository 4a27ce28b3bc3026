/*
 * Tweens a renderer's _DissolvePower shader value, from 0.65 to 0 by default. The first read or
 * write of value swaps the renderer's material for a copy that uses the dissolve shader. The
 * emission colour and pattern come from a template prefab that is loaded once and shared by all
 * instances.
 */
using UnityEngine;

/// <summary>
/// Tween the object's dissolve power.
/// </summary>

public class TweenDissolve : UITweener
{
    [Range(0f, 1f)]
    public float from = 0.65f;
    [Range(0f, 1f)]
    public float to = 0f;

    /// <summary>
    /// Shared across all instances, so the template prefab is loaded from Resources only once it
    /// has been found.
    /// </summary>
    static DissolveOnClick dissTemplate;

    public Renderer render;     //溶解消失的物体

    bool mCached = false;
   
    static TweenDissolve()
    {
       
    }

    static public TweenDissolve Begin(GameObject go, float duration)
    {
        TweenDissolve comp = UITweener.Begin<TweenDissolve>(go, duration);
        comp.render = go.GetComponent<Renderer>();
        return comp;
    }

    /// <summary>
    /// Tween's current value.
    /// </summary>

    public float value
    {
        get
        {
            if (!mCached)
            {
                Cache();
            }
            return render.sharedMaterial.GetFloat("_DissolvePower");
        }
        set
        {
            if (!mCached)
            {
                Cache();
            }
            render.sharedMaterial.SetFloat("_DissolvePower",value);
        }
    }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    /// <summary>
    /// Set the 'from' value to the current one.
    /// </summary>

    public override void SetStartToCurrentValue() { from = value; }

    /// <summary>
    /// Set the 'to' value to the current one.
    /// </summary>

    public override void SetEndToCurrentValue() { to = value; }

    //----------------------------------------------------------


    void OnGUI()
    {
    }

    //------------------------------------------------------------

    private void Cache()
    {
        // Set before the swap, so it is attempted once per component even when it returns early.
        mCached = true;

        ChangeMaterial();        
    }

    private void ChangeMaterial()
    {
        if (null == render)
        {
            return;
        }

        if (null == dissTemplate)
        {
            GameObject prefab = UnityEngine.Resources.Load("Default/DissolveTemplate") as GameObject;
            if (null == prefab)
            {
				// The template stays null, so the next instance to cache tries the load again.
				CysaVel.LogFact.Inst().LogWarning("error! cant find Default/DissolveTemplate.prefab");
                return;
            }
            dissTemplate = prefab.GetComponent<DissolveOnClick>();
        }

        // Copying the shared material keeps the shader change off other renderers that use the
        // same asset.
        render.sharedMaterial = new Material(render.sharedMaterial);
        render.sharedMaterial.shader = dissTemplate.dissolveShader;
        render.sharedMaterial.SetColor("_DissolveEmissionColor", dissTemplate.dissolveEmissionColor);
        render.sharedMaterial.SetFloat("_DissolveEmissionThickness", -0.05f);
        render.sharedMaterial.SetTexture("_DissolveTex", dissTemplate.dissolvePattern);
        // A random offset between 1 and 10 on each axis makes objects dissolving together use
        // different parts of the pattern.
        render.sharedMaterial.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
    }
}
