/*
 * Character-selection stage. It loads the fixed "xuanrenjiemian" scene, raises the performance
 * level while the stage is active and opens the role page wired to LoginUIManager callbacks. A
 * coroutine drives LoginManager.Update every frame until Destroy stops it and restores the saved
 * performance level.
 */
using System.Collections;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
	public class StageChoseRole : StageBase
	{

		private Coroutine crt;

		/// <summary>
		/// Level in force before Start raised it; Destroy puts it back.
		/// </summary>
		private EPerfLv oldPerfLv = EPerfLv.eNormal;

		public StageChoseRole() : base((int)EStageType.eStageChoseRole)
		{
		}

		public override void OnPreload()
		{
			base.OnPreload();

			//1.加载选择角色场景
			ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadScene, "xuanrenjiemian");

			LogFact.Inst().LogMsg("StageChoseRole.OnPreload");
		}

		public override bool IsNeedShowLoadUI()
		{
			return true;
		}

		public override void Start()
		{
			base.Start();

            oldPerfLv = PerfMgrFact.Inst().GetPerfLv();
            PerfMgrFact.Inst().SetPerfLv(EPerfLv.eGood, EPriority.eHand);

            UILoadingPage loadPage = UIPageManager.Instance.GetPage("Loading/UILoadingPage") as UILoadingPage;
            // The loading page may not be open, hence the null check.
            if (loadPage != null)
                loadPage.Close();

			//显示选择角色页面
            UILoginChoseRole role = (UILoginChoseRole)UIPageManager.Instance.OpenPage("Login/UILoginChoseRole");
            role.SetCallBack(LoginUIManager.Instance.ChoseRoleEnterGameCallBack, LoginUIManager.Instance.ChoseRoleBackCallBack);

			//启动逻辑更新
			crt = RunCoroutine.Run( Update() );

			LogFact.Inst().LogMsg("StageChoseRole.Start");
		}

		public override void Destroy(Void_Void finCB)
		{
			RunCoroutine.Stop(crt);

            PerfMgrFact.Inst().SetPerfLv(oldPerfLv, EPriority.eHand);
			base.Destroy(finCB);
		}

		public override void Shutdown()
		{
			base.Shutdown();
		}

		private IEnumerator Update()
		{
			while( true )
			{
				//逻辑更新每帧调用
				LoginManager.Instance.Update();

				yield return null;
			}
		}

		/// <summary>
		/// Empty override, so this stage plays no BGM.
		/// </summary>
		public override void PlayBGM()
		{
		}

	    public override string GetSceneName()
	    {
	        // Must equal the scene name queued in OnPreload.
	        return "xuanrenjiemian";
	    }
	}
}
