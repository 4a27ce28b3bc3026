using System;
using UnityEngine;

namespace CysaVel
{
	/// <summary>
	/// 逻辑管理类，负责管理整个游戏逻辑的运行
	/// </summary>
    public class  LogicMgr:ILogic
	{
		private StageMgr 	stageMgr;
		private GameObject 	mainGo;

		/// <summary>
		/// Start this instance.
		/// 启动游戏逻辑服务
		/// </summary>
		public void  Start()
		{
			this.Init();
		}

		/// <summary>
	    /// Restart this instance.
	    /// 重启游戏逻辑服务
	    /// </summary>
		public void ReStart()
		{
			// Shutdown is empty, so a restart only runs Init again.
			this.Shutdown();
			this.Init();
		}

		/// <summary>
		/// Init this instance.
		/// 初始化逻辑管理类
		/// </summary>
		public void Init()
		{
			// A new scene is created before the login stage is entered.
			SceneManager.NewScene();
			// 获取主场景Main
			mainGo =  GameObject.Find("Main");
			// 令该对象不会被当前的场景切换所销毁。
			UnityEngine.Object.DontDestroyOnLoad(mainGo);
			// 获取舞台管理类Stage
			stageMgr = StageMgr.Inst();
			
			// 默认进入登陆舞台
			stageMgr.ChangeStage(EStageType.eStageLogin,true);
		}

		/// <summary>
		/// Update this instance.
		/// 游戏逻辑核心运行引擎，每帧调用
		/// </summary>
		public void Update()
		{
            NetManager.Instance.NetTick(Clock.GetInstance().SysDeltaTimeSec);
		}

		/// <summary>
		/// Shutdown this instance.
		/// 关闭游戏逻辑管理类
		/// </summary>
		public void Shutdown()
		{

		}

		public void OnApplicationPause(bool pause)
		{
			// No stage may be active yet, so the call is skipped when there is none.
			if (StageMgr.Inst().GetCurStage() != null)
			{
				StageMgr.Inst().GetCurStage().OnApplicationPause(pause);
			}
		}

		public void OnApplicationFocus(bool focus)
		{
			if (StageMgr.Inst().GetCurStage() != null)
			{
				StageMgr.Inst().GetCurStage().OnApplicationFocus(focus);
			}
		}
	}

}
