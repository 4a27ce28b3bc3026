/*
 * Shows or hides a scene GameObject named by sceneGoName, or plays an Animation clip on it,
 * depending on sub_type. The object is searched for among active objects first, then in a static
 * name-to-object map. show_hide fills that map when it hides something, because a hidden object
 * can no longer be found by name. Every path, including lookup failures, returns true so the step
 * completes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{
    /// <summary>
    /// 枪战场景物体(如镜头,场景遮屏 等)动画播放控制
    /// </summary>
	public class EngineExeSceneGoCtrl : EngineExeAction
	{
        /// <summary>
        /// The map is static, so it is shared by every instance and keeps its entries across
        /// actions until a matching show removes them.
        /// </summary>
        private static readonly Dictionary<string, GameObject> hiddenGos = new Dictionary<string, GameObject>();
        public EngineExeSceneGoCtrl()
		{

		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
            string goName = vals["sceneGoName"];
            // GameObject.Find only returns active objects, so an object hidden by an earlier
            // show_hide is remembered by name so that it can be shown again.
            GameObject go = GameObject.Find(goName);
            if (null == go)
                hiddenGos.TryGetValue(goName, out go);
            if (null == go)
            {
                CysaVel.LogFact.Inst().LogWarning("error! cant find go=" + goName + "in scene.");
                return true;
            }

		    //显示与隐藏
		    string showUImask;
		    int flag;

		    //动画播放
		    string animName;
            Animation anim;
            AnimationState clip;
            string strWrapMode;

            switch (sub_type)
            {
                case "show_hide":
                    showUImask = vals["show"];
                    flag = int.Parse(showUImask);
                    // Any nonzero show value shows the object; 0 hides it and stores it under its
                    // name so a later show can find it.
                    go.SetActive(0 != flag);
                    if (0 == flag)
                        hiddenGos[goName] = go;
                    else
                        hiddenGos.Remove(goName);
                    break;

                case "play_anim":
                    animName = vals["animName"];
                    // The Animation component may sit on the object itself or on any child.
                    anim = go.GetComponentInChildren<Animation>();
                    if (null == anim)
                    {
                        CysaVel.LogFact.Inst().LogWarning("error! cant find Animation Component in go=" + goName + ", play [" + animName + "] failed!");
                        break;
                    }

                    clip = anim[animName];
                    if (null == clip)
                    {
                        CysaVel.LogFact.Inst().LogWarning("error! cant find animation clip=" + animName);
                        break;
                    }

                    strWrapMode = vals["wrapMode"];
                    // A wrapMode of "2" loops; "1" and any other value play once.
                    clip.wrapMode = IsLoop(strWrapMode) ? WrapMode.Loop : WrapMode.Once;

                    // Rewinding to 0 makes a clip that is already playing start over.
                    clip.time = 0.0f;
                    anim.Play(animName);
                    break;

                default:
                    CysaVel.LogFact.Inst().LogWarning("error! unknown sub_type of play_sound action.");
                    break;
            }

			return true;
		}

	    /// <summary>
	    /// 判断播放的style
	    /// </summary>
	    /// <returns></returns>
	    private bool IsLoop(string style)
	    {
            bool isLoop = false;

	        switch (style)
	        {
	            case "1":  //单次
	                isLoop = false;
	                break;

	            case "2":  //循环
	                isLoop = true;
	                break;

	            default:
	                CysaVel.LogFact.Inst().LogWarning("error! unknown play style=" + style);
	                isLoop = false;
	                break;

	        }

	        return isLoop;
	    }
	}
}
