/*
 * Fades renderers out and back in with a TweenDissolve component, restoring each renderer's
 * original shared material after the fade back. OnTransparent caches the material once per
 * renderer and plays the tween forward. OnRestore plays it in reverse with a one-shot callback,
 * and that callback swaps the cached material back and removes the tween. A renderer that was
 * never made transparent only logs a warning on restore.
 */
using System.Collections.Generic;
using UnityEngine;

using Battle;
using CysaVel;

using LitJson;


public class DissolveCamera : CamEffBase
{

    /// <summary>
    /// Holds each renderer's material from before its first fade, and the entry is removed when the
    /// restore finishes.
    /// </summary>
    Dictionary<Renderer, Material> oldMat = new Dictionary<Renderer, Material>();
    public DissolveCamera()
    {

    }

    public override void OnTransparent(Renderer rend)
    {
        if(null == rend)
        {
            return;
        }
        // CacheOldMat keeps only the first material, so repeated fades do not overwrite the
        // original.
        CacheOldMat(rend);
        var tween = rend.GetComponent<TweenDissolve>();
        if(null == tween)
        {
            tween = TweenDissolve.Begin(rend.gameObject, 1f);
        }        
        // Clearing onFinished drops a pending restore callback, so a fade-out started during a
        // fade-in does not swap the material back.
        tween.onFinished.Clear();
        tween.PlayForward();
    }

    public override void OnRestore(Renderer rend)
    {

        if (null == rend)
        {
            return;
        }

        if (oldMat.ContainsKey(rend))
        {
            var tween = rend.GetComponent<TweenDissolve>();
            if (null == tween)
            {
                return;
            }
            // The callback is looked up by the method name "OnRestoreFin", so renaming that method
            // breaks the restore.
            EventDelegate finDelegate = new EventDelegate(this, "OnRestoreFin");
            tween.onFinished.Add(finDelegate);
            // The parameter slot is filled after Add, and passes the renderer to OnRestoreFin when
            // the tween finishes.
            finDelegate.parameters[0] = new EventDelegate.Parameter(rend);
            finDelegate.oneShot = true;
            tween.PlayReverse();
        }
        else
        {
            LogFact.Inst().LogWarning("error! not match!");
        }
    }

    /// <summary>
    /// When no entry is cached, mat stays null and the renderer is left with no shared material.
    /// </summary>
    void OnRestoreFin(Renderer rend)
    {
        Material mat = null;
        PopOldMat(rend, out mat);
        // The material shown during the dissolve is destroyed before the cached one is assigned
        // back.
        Object.Destroy(rend.sharedMaterial);
        rend.sharedMaterial = mat;
        var tween = rend.GetComponent<TweenDissolve>();
        if (null != tween)
        {
            Object.Destroy(tween);
        }

    }

    void CacheOldMat(Renderer rend)
    {
        if (oldMat.ContainsKey(rend))
        {
            return;
        }
        oldMat.Add(rend, rend.sharedMaterial);
    }

    void PopOldMat(Renderer rend, out Material outMat)
    {
        outMat = null;
        if (oldMat.ContainsKey(rend))
        {
            outMat = oldMat[rend];
            oldMat.Remove(rend);
        }

    }


}
