/*
 * Abstract base for game stages. It keeps the stage id passed up by each subclass, a callback for
 * switching to another stage, and default lifecycle hooks that subclasses override, calling the
 * base versions from OnPreload, Start and Destroy.
 */
using UnityEngine;

namespace CysaVel
{
	public abstract class StageBase
	{
		public delegate void NextStageCB( EStageType type, bool bOpenLoadingPage = true );

		protected const string cameraName = "MainCamera";

        public GameObject mainCamRootGo;

        private Camera _mainCamera;

		int id;

		protected string selfCameraName;

		/// <summary>
		/// Holds only the last callback given to ChangeStageCB, which assigns rather than adds.
		/// </summary>
		private event NextStageCB nscb;

		public int ID
		{
			get
			{
				return id;
			}
		}

		public Camera mainCamera
		{
			get
			{
				return _mainCamera;
			}
			set
			{
				_mainCamera = value;
			}
		}

		public StageBase( int aId )
		{
			id = aId;
		}

		public virtual void ChangeStageCB( NextStageCB cb )
		{
			nscb = cb;
		}

		public virtual bool IsNeedShowLoadUI()
		{
			return false;
		}

		/// <summary>
		/// Invokes the callback with the default bOpenLoadingPage of true; if no callback has been
		/// set, the event is null and the call throws.
		/// </summary>
		public void NextStage( EStageType type )
		{
			nscb( type );
		}

		public virtual void OnPreload()
		{
		}

		public virtual void Start()
		{
			PlayBGM();
		}

		/// <summary>
		/// Subclasses release their own resources before calling this, so finCB runs last.
		/// </summary>
		public virtual void Destroy(Void_Void finCB)
		{
			BattleUIMgr.Instance.StopAll();
            if (finCB != null)
                finCB.Invoke();
		}

		public virtual void Shutdown()
		{
		}

		public virtual void ReFresh( string msg = null )
		{
		}

		public virtual void OnApplicationPause( bool pause )
		{
		}

		public virtual void OnApplicationFocus( bool focue )
		{
		}

		public virtual void PlayBGM()
		{

			int roomId = SceneManager.Instance.m_roomData.sceneID;

			DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel( roomId );
			// No BGM plays when the current room's scene has no entry or its soundId is zero or
			// less.
			if( sceneModel == null || sceneModel.soundId <= 0 )
				return;

            GameAudioMgr.Inst.PlayBGM(sceneModel.soundId);
		}

	    public abstract string GetSceneName();
    }
}
