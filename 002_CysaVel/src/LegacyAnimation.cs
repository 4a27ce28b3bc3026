/*
 * Wraps a legacy Animation component so callers can play clips by name, loading missing clips on
 * demand from animPath plus the clip name. Play records the requested name and speed. If the clip
 * is already on the component, it plays it; otherwise it starts one asynchronous load and replays
 * once the clip arrives, but only if that name is still the latest request. Pause and Continue act
 * on the state of the last requested name. Names whose load was requested are tracked in
 * invalidAnimList, so their clips can later be removed and unloaded, except for four fixed names.
 */
using System.Collections.Generic;
using UnityEngine;

public class LegacyAnimation
{
    public Animation anim;
    public string animPath;
    private bool isPause;
    private string curAniName = string.Empty;
    private float curAniSpeed = 1f;
    /// <summary>
    /// Names whose load has been requested through Play. An entry blocks any further load of that
    /// name, even after a failed load, until UnloadInvalidAnimationClip removes it.
    /// </summary>
    System.Collections.Generic.List<string> invalidAnimList = new List<string>();
    public LegacyAnimation(string animPath, Animation anim)
    {
        this.animPath = animPath;
        this.anim = anim;
    }
    /// <summary>
    /// Returns the clip length in seconds, or 0 when the clip is not on the component yet, for
    /// example while its asynchronous load is still pending.
    /// </summary>
    public float GetAniLength(string aniname)
    {
        if (isContain(aniname))
        {
            return anim.GetClip(aniname).length;
        }
        else
            return 0;
    }

    public void Play(string aniName, WrapMode mode, bool rewind = false, float startAnimTime = 0, float speed = 1)
    {
        if (anim == null)
        {
            return;
        }

        // Stored before the clip check so a later load callback can tell whether this request is
        // still the newest one, and so Pause and Continue act on it.
        curAniName = aniName;
		curAniSpeed = speed;
        if (isContain(aniName))
        {
            anim.wrapMode = mode;
            anim[aniName].speed = speed;
			// A start time of 0 or less leaves the state's current time as it is.
			if (startAnimTime > 0)
            {
				anim[aniName].time = startAnimTime;
            }

            // A clip already playing keeps going unless rewind is set; a clip not playing starts
            // from its state's current time.
            if (anim.IsPlaying(aniName))
            {
                if (rewind)
                {
                    anim.Rewind(aniName);
                    anim.Play(aniName);
                }
            }
            else
            {
                anim.Play(aniName);
            }
        }
        else
        {
            // The two strings are joined as they are, with no separator added; for example,
            // "Anim/" and "run" give "Anim/run".
            string resPath = animPath + aniName;
            if (!invalidAnimList.Contains(aniName))
            {
                invalidAnimList.Add(aniName);
                // The clip is added under its own name, so the replay below finds it only if that
                // name equals aniName.
                LoadAnimationClipAsync(resPath, delegate (string str, object obj)
                {
                    AnimationClip clip = obj as AnimationClip;
                    if (clip != null && anim != null) 
                    {
                        anim.AddClip(clip, clip.name);
						// Replays with the original arguments only if no other clip was requested
						// meanwhile; the recursive call then takes the loaded branch.
						if (curAniName == clip.name) {
							Play(aniName, mode, rewind, startAnimTime, speed);
						}

                    }
                    else
                    {
                        CysaVel.LogFact.Inst().LogWarning("warning! cant find animation:" + resPath);
                    }
                }
                );
            }
        }
    }

    public bool IsPlaying(string aniName)
    {
        if (anim == null)
        {
            return false;
        }

        return anim.IsPlaying(aniName);
    }

    public bool isContain(string aniname)
    {
        if (anim == null)
        {
            return false;
        }
		
        return anim.GetClip(aniname) != null;
    }

    public void Pause()
    {
        // The flag is set even when anim is null; the speed change applies only if the last
        // requested clip is on the component.
        isPause = true;
        if (anim == null)
        {
            return;
        }

        var state = anim[curAniName];
        if (state != null)
        {
            state.speed = 0;
        }
    }

    public void Continue()
    {
        isPause = false;
        if (anim == null)
        {
            return;
        }

        var state = anim[curAniName];
        if (state != null)
        {
            // Restores the speed passed to the last Play call.
            state.speed = curAniSpeed;
        }
    }

    public static AnimationClip LoadAnimationClip(string resPath)
    {
        // Blocking counterpart of LoadAnimationClipAsync; it does not add the clip to any
        // component.
        return AssetLoaderManager.Instance.animationClipLoader.LoadBlock(resPath);
    }

    public void LoadAnimationClipAsync(string resPath, CysaVel.Void_Str_Obj callback)
    {
        // The callback receives the requested path together with the loaded asset, which may be
        // null.
        AssetLoaderManager.Instance.animationClipLoader.LoadAsync(resPath
            , delegate (Object asset)
            {
                if (callback != null)
                {
                    callback(resPath, asset);
                }
            }
        );
    }

    public void UnloadAllInvalidAnimationClip()
    {
        // Names are copied first because UnloadInvalidAnimationClip removes entries from
        // invalidAnimList while this loop would still be walking it.
        List<string> tmplist = new List<string>();
        for (int i = 0; i < invalidAnimList.Count; i++)
        {
            // These four names stay both listed and loaded.
            if (invalidAnimList[i] == "combat" || invalidAnimList[i] == "idle" || invalidAnimList[i] == "ride_idle" || invalidAnimList[i] == "run_2")
            {
                continue;
            }

            tmplist.Add(invalidAnimList[i]);
        }
        for (int i = 0; i < tmplist.Count; i++)
        {
            UnloadInvalidAnimationClip(tmplist[i]);
        }
    }

    public void UnloadInvalidAnimationClip(string aniName)
    {
        if (aniName == "combat" || aniName == "idle" || aniName == "ride_idle" || aniName == "run_2")
        {
            return;
        }

        // A name is dropped from the list even if its load never produced a clip, which lets Play
        // request it again.
        if (invalidAnimList.Contains(aniName))
        {
            invalidAnimList.Remove(aniName);
            if (isContain(aniName))
            {
                anim.RemoveClip(aniName);
                // Clears the component's default clip when it is the clip just removed.
                if (anim.clip != null && anim.clip.name.Equals(aniName))
                {
                    anim.clip = null;
                }
                string resPath = animPath + aniName;
                // The asset is unloaded by the same path that Play used to load it.
                AssetLoaderManager.Instance.animationClipLoader.Unload(resPath);
            }
        }
    }

    public static string AnimDirectoryOfHeroBody(string resName)
    {
        // Both directory helpers read path_anim for resName and pass it through the same two
        // FilePathUtils steps; only the last step differs between body and arm.
        string path = DictDataManager.Instance.dictCombineResRole.GetModel(resName).path_anim;
        path = FilePathUtils.FixPath(path);
        path = FilePathUtils.FixPathToResources(path, 2);
        path = FilePathUtils.FixAnimPath(path);
        return path;
    }

    public static string AnimDirectoryOfHeroArm(string resName)
    {
        string path = DictDataManager.Instance.dictCombineResRole.GetModel(resName).path_anim;
        path = FilePathUtils.FixPath(path);
        path = FilePathUtils.FixPathToResources(path, 2);
        path = FilePathUtils.FixArmAnimPath(path);
        return path;
    }
}
