/*
 * Fades renderers that block the camera to partial transparency and back, keeping each one's
 * original material so it can be restored. OnTransparent caches the material and plays a
 * TweenMeshAlpha forward. OnRestore plays the tween in reverse and registers OnRestoreFin, which
 * removes the tween, destroys the temporary material and puts the original back. oldMat and
 * rend_trans_state together track which renderers are mid-fade.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CysaVel;

///////////////////////////////////////////////////////////////////////////////
//透明镜头
///////////////////////////////////////////////////////////////////////////////
public class TransCamera : CamEffBase
{
    Dictionary<UnityEngine.Renderer, UnityEngine.Material> oldMat = new Dictionary<UnityEngine.Renderer, UnityEngine.Material>();

    // 正在转换成透明效果的物体
    // 之所以需要，是为了避免cam与角色之间同时挡住2个物体，
    // 前一个物体用透明效果，后一个没有，就渲染在之前透明物体的上面
    List<UnityEngine.Renderer> rend_trans_state = new List<UnityEngine.Renderer>();

    #region Public Properties

    #endregion

    void Start()
    {

    }

    void OnDisable()
    {
    }

	/// <summary>
	/// Renderers already fading only have their tween turned forward again, so the original material
	/// is cached only once per fade.
	/// </summary>
	public override void OnTransparent(UnityEngine.Renderer rend)
	{
		if (null == rend)
		{
			return;
		}

		if (rend_trans_state.Contains(rend))
		{
			TweenMeshAlpha twCur = rend.GetComponent<TweenMeshAlpha>();
			if (null != twCur)
			{
				// Clearing onFinished drops a pending OnRestoreFin, so a renderer that is blocked
				// again during its reverse fade stays transparent.
				twCur.onFinished.Clear();
				twCur.PlayForward();
			}
			return;
		}
		CacheOldMat(rend);

		TweenMeshAlpha tw = rend.GetComponent<TweenMeshAlpha>();
		if (null == tw)
		{
			// Creates the tween with a duration of 0.5; its first update swaps in a
			// Transparent/Diffuse material copy.
			tw = TweenMeshAlpha.Begin(rend.gameObject, 0.5f);
		}

        tw.onFinished.Clear();
        tw.PlayForward();

        rend_trans_state.Add(rend);
    }

	public override void OnRestore(UnityEngine.Renderer rend)
	{
		if (null == rend)
		{
			return;
		}

        // Only renderers whose material was cached by OnTransparent can be restored.
        if (oldMat.ContainsKey(rend))
        {            
            TweenMeshAlpha tw = rend.GetComponent<TweenMeshAlpha>();
            if (null == tw)
            {
                return;
            }

            EventDelegate ed;
            // The one-shot delegate calls OnRestoreFin by name with this renderer once the reverse
            // tween ends.
            tw.onFinished.Add( ed = new EventDelegate(this, "OnRestoreFin"));
            ed.parameters[0] = new EventDelegate.Parameter(rend);
            ed.oneShot = true;

            tw.PlayReverse();
        }
        else
        {           
            LogFact.Inst().LogWarning("TransCamera error! not match!");
        }
    }

	private void OnRestoreFin(UnityEngine.Renderer rend)
	{
        if (!rend_trans_state.Contains(rend))
        {
            return;
        }
        rend_trans_state.Remove(rend);

        UnityEngine.Material mat = null;
		PopOldMat(rend, out mat);

		TweenMeshAlpha tw = rend.GetComponent<TweenMeshAlpha>();
        if (null != tw)
        {
            UnityEngine.Object.Destroy(tw);
        }

		if (mat != null)
		{
			UnityEngine.Material mtmp = rend.material;
			// Destroys the transparent copy made by the tween before reassigning the cached
			// original.
			if (mtmp != null && mtmp != mat)
			{
				UnityEngine.Object.DestroyImmediate(mtmp);
			}

			rend.material = mat;
			mat = null;
		}
    }

	void CacheOldMat(UnityEngine.Renderer rend)
	{
		if (oldMat.ContainsKey(rend))
			return;

		oldMat.Add(rend, rend.material);
	}

	void PopOldMat(UnityEngine.Renderer rend, out UnityEngine.Material outMat)
	{
		outMat = null;
        if (oldMat.ContainsKey(rend))
        {
			outMat = oldMat[rend];
            oldMat.Remove(rend);
        }
	}

}
