/*
 * Tweens the alpha of a renderer's material colour, from 1 to 0.3 by default. The first access to
 * value replaces the material with a copy using the Transparent/Diffuse shader so the alpha change
 * is visible. Without a renderer or material, value reads as 0 and writes are ignored.
 */
using UnityEngine;

public class TweenMeshAlpha : UITweener
{
	public Renderer render;

    [Range(0f, 1f)]
    public float from = 1f;
    [Range(0f, 1f)]
    public float to = 0.3f;

    bool mCached = false;

    static public TweenMeshAlpha Begin(GameObject go, float duration)
    {
        TweenMeshAlpha comp = UITweener.Begin<TweenMeshAlpha>(go, duration);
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

			if (null == render || null == render.material)
			{
				return 0;
			}

			return render.material.color.a;
        }
        set
        {
            if (!mCached)
            {
                Cache();
            }

            if (null == render || null == render.material)
            {
                return;
            }

			Color col = render.material.color;
			col.a = value;
			render.material.color = col;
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
        // Marked first, so the material swap is tried only once per component.
        mCached = true;

        ChangeMaterial();
    }


    private void ChangeMaterial()
    {
        if (null == render)
        {
            return;
        }

		if (null == render.material)
		{
			return;
		}

		// Leaves the material unchanged when the Transparent/Diffuse shader cannot be found at
		// runtime.
		if (null == Shader.Find("Transparent/Diffuse"))
		{
			return;
		}

		render.material = new Material(render.material);
		render.material.shader = Shader.Find("Transparent/Diffuse");
    }
}
