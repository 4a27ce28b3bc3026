/*
 * Runs the spawn appearance of an actor that has born data. Enter hides the actor, and with no
 * born id or born model goes straight to idle; otherwise RsetData reads the born model, clip
 * length and delays, picks a BronBase helper by born type and places the actor at its wait spot.
 * Update counts time from Enter: after the delay the actor is shown, effects start loading, a
 * voice line may play, and the helper plays and then moves the spawn each frame until one clip
 * length has passed, when the actor goes idle. Effects load asynchronously and appear after their
 * own delay; Leave cancels pending loads, returns loaded effects to the pool and shows the actor
 * and head info.
 */
using System.Collections.Generic;
using CysaVel;
using Battle.Engine;
using Debug=UnityEngine.Debug;
using UnityEngine;

namespace Battle
{
	public class AIBronState : AIBaseState
	{
		/// <summary>
		/// 表示出生具体阶段步骤
		/// </summary>
		public  enum BronState
		{
			UNKOWN = -1,
			BRON_WAIT = 0,		//等待时间到
			BRON_PLAYANI = 1,		//播放出生动画
			BRON_COURSE = 2		//出生过程中
		}
		/// <summary>
		/// Advanced only for non-simple models.
		/// </summary>
		private BronState m_BronState = BronState.UNKOWN;
		/// <summary>
		/// Exposed to the BronBase helper, which is built with this state.
		/// </summary>
		public ViewActor m_viewActor;
		public DictHeroBorn.Model m_bornDictModel;
		public enemyBronType m_EnemyBronType = enemyBronType.UNKOWN;
		public float m_startPlayBronAniTime;
		
		/// <summary>
		/// Spawn clip length; BRON_COURSE lasts this long.
		/// </summary>
		public float m_bronAniTime;
		private float m_startlittleBronWaitTime;
		/// <summary>
		/// Delay from Enter before the spawn clip starts.
		/// </summary>
		private float m_littleBronWaitTime;
        /// <summary>
        /// Delay from Enter before loaded effects are shown.
        /// </summary>
        private float m_bronEffectDelay;
        /// <summary>
        /// -1 while no voice is tracked; PlaySound starts at most one per spawn.
        /// </summary>
        private int m_bronSoundId = -1;
		
		private bool m_isBron = false;
		private bool m_isCreateEffect = false;

		/// <summary>
		/// Loaded effects stay inactive until the effect delay; pending loaders are kept so Leave
		/// can cancel them.
		/// </summary>
		private List<GameObject> m_bronEffects;
		private List<LoadASyncer> m_bronEffectASyncer;
		
		private BronBase m_BronBase;

		public AIBronState(ActorState state, AIBase controller):base (state, controller)
		{
			
		}
		
		public override void Enter()
		{
			m_viewActor = ai_controller.owner;
			//初始化隐藏
			m_viewActor.Hide();
			// Built before the early exits so Leave can always walk both lists.
			m_bronEffects = new List<GameObject>();
			m_bronEffectASyncer = new List<LoadASyncer>();
			if (m_viewActor.instHeroData.bornID == -1) {
				m_viewActor.OnSwitchIdle();
				return;
			}

			// 隐藏头顶信息
			m_viewActor.actorUI.HideHeadInfo();
			RsetData();
		}
		
		private void RsetData()
		{
			m_bornDictModel = m_viewActor.instHeroData.bornData;
			if(m_bornDictModel == null)
			{
				m_viewActor.OnSwitchIdle();
				return;
			}
			m_EnemyBronType = (enemyBronType)m_bornDictModel.born_type;
			DictHeroAnimation.Model aniModel = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_viewActor.instHeroData.modelData.resoureName,m_bornDictModel.born_anim_name);
			m_bronAniTime = aniModel.animLength;
			
			m_littleBronWaitTime = m_bornDictModel.delay_Time;
            m_bronEffectDelay = m_bornDictModel.effect_delay_time;
			
			m_BronBase = BronBase.GetBronBaseByType(this);
			m_BronBase.SetEnmeyBronDataByType();
			
			
			m_BronState = BronState.BRON_WAIT;
			// Avoids restarting a combat loop that is already running.
			if (!m_viewActor.actorModel.IsPlaying("combat")) {
				m_viewActor.actorModel.Play("combat",WrapMode.Loop,true,0f);
			}
			//设置出生前等待位置
			m_BronBase.SetWaitPos();

			
			m_isBron = true;
			m_startlittleBronWaitTime = SceneManager.Instance.time;
		}

		private void CreateEffect(){
			// Effects are created once per spawn; Leave resets the flag.
			if (m_isCreateEffect == true) {
				return;
			}
			//创健特效
			Vector3 outPosition;
			// Curve spawns place effects at the curve's born point, other types at the actor's
			// position.
			if(m_EnemyBronType == enemyBronType.CURVE_BRON)
			{
				//在抛物线里面处理
				CurveBron curveBron = m_BronBase as CurveBron;
				CommonUtil.PositionValidate(curveBron.bronCurveData.bormPointVec,out outPosition);
			}else{
				CommonUtil.PositionValidate(m_viewActor.LocalPosition,out outPosition);
			}
			
			CreateBronEffect(outPosition);
			m_isCreateEffect = true;

		}

        private void PlaySound() {
            // Only the local player or a boss speaks on spawn.
            if (m_viewActor.isLocalPlayer || m_viewActor.isBoss)
            {
                if (m_bronSoundId == -1) {
                    m_bronSoundId = GameAudioMgr.Inst.PlayHeroSpeakAudio(m_viewActor.instHeroData.modelData.id, HeroSpeakSound.FUBEN,1f);
                }
            }
        }

	    private void StopSound() {
	        if (m_bronSoundId != -1) {
	            AudioManager.Inst.StopSound(m_bronSoundId);
                m_bronSoundId = -1;
	        }
	    }
		
		public override void Update()
		{
			if(m_isBron)
			{
				float workTime = SceneManager.Instance.time - m_startlittleBronWaitTime;
                UpdateBronEffect(workTime);
				if(!m_viewActor.IsSimpleModel)
					UpdateBronState(workTime);

			}
		}
		
		private void UpdateBronState(float workTime)
		{
			switch(m_BronState)
			{
				case BronState.BRON_WAIT:
					if(workTime >= m_littleBronWaitTime)
					{
						m_BronState = BronState.BRON_PLAYANI;
					}
				break;
				// Runs for a single frame: records the clip start, shows the actor and moves on to
				// BRON_COURSE.
				case BronState.BRON_PLAYANI:
					m_startPlayBronAniTime = SceneManager.Instance.time;
					m_BronState = BronState.BRON_COURSE;
				    m_viewActor.Show();
					//播放特效
					CreateEffect();
                    PlaySound();
					m_BronBase.PlayEnmeyBronAniByType();
				break;
				case BronState.BRON_COURSE:
					m_BronBase.UpdateBronPosByType();
					// The full clip length runs after the wait, e.g. clip 2.0 gives
					// 2.0 s before idle.
					if(SceneManager.Instance.time - m_startPlayBronAniTime >= m_bronAniTime)
					{
						m_isBron = false;
						m_viewActor.OnSwitchIdle();
					}


				break;
			}
		}

        private void UpdateBronEffect(float workTime) {
            if (workTime >= m_bronEffectDelay) {
                // Effects that finish loading after the delay appear on the next frame.
                for (int i = 0; i < m_bronEffects.Count; i++) {
                    if (!m_bronEffects[i].gameObject.activeSelf) {
                        m_bronEffects[i].SetActive(true);
                    }
                }
            }
        }
		
		//设置特效
		private void CreateBronEffect(Vector3 targetVec)
		{
			int index = 0;
			DictAnimationResource.Model aniModel;
			// An id with no resource row stops the remaining effects from being created.
			foreach(int effectId in m_bornDictModel.effectResId)
			{
				aniModel = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
				if(null == aniModel)
				{
					return;
				}
				string effectpath = "Effect/" + aniModel.url;
				index++;
				bronEffectData bronData = new bronEffectData();
				bronData.aniModel = aniModel;
				bronData.targetVec = targetVec;
				// Flags the load whose index equals the number of effect ids.
				bronData.isLoadLast = index == m_bornDictModel.effectResId.Count;
				
				// The local player's effects are loaded synchronously.
				bool isSyncLoad=false;
				if (m_viewActor != null&&m_viewActor.isLocalPlayer){
					isSyncLoad=true;
				}
				LoadASyncer loadASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(effectpath,LoadBronEffectDone,bronData,isSyncLoad,false);
				m_bronEffectASyncer.Add(loadASyncer);
			}
		}
		
		private void LoadBronEffectDone(GameObject loadObj,object userData,LoadASyncer loadASyncer)
		{
			bronEffectData bronData = userData as bronEffectData;
			// The finished loader is dropped so Leave only cancels pending ones.
			if(m_bronEffectASyncer.Contains(loadASyncer))
			{
				m_bronEffectASyncer.Remove(loadASyncer);
			}
			if(loadObj != null)
			{
				//设定为战斗中才显示的层
				ViewTools.SetViewObjLayer(loadObj,"Battle",true);
				
				//绑定到骨骼上
				Transform trans = m_viewActor.actorModel.GetMonoTrans((HangPointType)(bronData.aniModel.boneType));
				Vector3 InitPos = new Vector3(0,0,0);
				// Without a hang point the effect goes under the battle view's shared anchor at
				// the spawn position instead of on a bone.
				if(trans == null)
				{
					InitPos = bronData.targetVec;
					trans = SceneManager.Instance.m_battleView.noneMountObjAnchor.transform;
				}
				// Kept inactive until UpdateBronEffect reveals it.
				loadObj.SetActive(false);
				loadObj.transform.parent = trans;
				loadObj.transform.localPosition = InitPos;
				loadObj.transform.localEulerAngles = Vector3.zero;
				loadObj.transform.localScale = Vector3.one;

				m_bronEffects.Add(loadObj);
			}
		}
		
		private void OnPlayBronAni()
		{
			//播放动画
			m_isBron = true;
			m_startlittleBronWaitTime = SceneManager.Instance.time;
		}
		
		public override void Leave()
		{
			m_isBron = false;
			m_isCreateEffect = false;
			m_BronBase = null; 
            m_bronSoundId = -1;
			// Also undoes the Hide from Enter when the state went straight to idle.
			m_viewActor.Show();
			
			foreach(LoadASyncer loadASyncer in m_bronEffectASyncer)
			{
				SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(loadASyncer);
			}
			m_bronEffectASyncer.Clear();
			
			foreach(GameObject go in m_bronEffects)
			{
				GameObjectPoolManager.Instance.Unspawn(go);
			}
			m_bronEffects.Clear();

			// 显示头顶信息
			m_viewActor.actorUI.ShowHeadInfo();
		}

		/// <summary>
		/// Per-load context passed through the async loader to LoadBronEffectDone.
		/// </summary>
		public class bronEffectData
		{
			public bool isLoadLast;//是否是最后一个加载的
			public DictAnimationResource.Model aniModel;
			public Vector3 targetVec;
		}
	}
}
