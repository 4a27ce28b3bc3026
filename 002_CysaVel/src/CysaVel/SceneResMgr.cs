/*
 * Lazily created singleton that forwards scene resource loads to ResLoadMgrFact and remembers the
 * name of the last main scene requested. Only eLoadScene requests change that name.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

using AssetLoad;

namespace CysaVel
{
    /// <summary>
    /// 场景资源管理
    /// </summary>
    public class SceneResMgr
    {
        static SceneResMgr inst;
        string curMainSceneName = string.Empty;
        System.Collections.Generic.List<string> curAdditiveSceneName = new System.Collections.Generic.List<string>();
        public SceneResMgr() { }
		public static SceneResMgr Inst
		{
            get
			{
				if (inst == null)
				{
                    inst = new SceneResMgr();
				}
				return inst;
			}
		}
        public string GetCurMainSceneName()
        {
            return curMainSceneName;
        }

        /// <summary>
        /// 优化测试代码
        /// </summary>
        public void InitSceneParams()
        {
        }

        /// <summary>
        /// The request goes to ResLoadMgrFact with an empty string as the last argument. The
        /// optional cb is handed straight through.
        /// </summary>
        public void LoadSceneRes(string sceneName, ELoaderType type, Void_Str_Obj cb = null)
        {
            ResLoadMgrFact.Inst().AddRes(type, sceneName, cb, string.Empty);
            if (type == ELoaderType.eLoadScene)
            {
                // The name is recorded as soon as AddRes returns, not in cb, so
                // GetCurMainSceneName reports the requested scene even before the load finishes.
                curMainSceneName = sceneName;
            }
        }

        public void RemoveSceneRes(string sceneName)
        {

        }
    }
}
