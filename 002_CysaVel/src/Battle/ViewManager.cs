/*
 * Keeps the battle scene's Unity-side objects in step with the battle logic: actors for players,
 * enemies and NPCs keyed by hero guid, skill projectiles, buff visuals, treasure objects and
 * obstacles. Init builds the persistent root hierarchy, StartRunning subscribes to scene events
 * and creates the helper managers, the owner then calls OrderPreUpdate and OrderUpdate each frame,
 * and Release unsubscribes and tears everything down. Logic results arrive through
 * SceneEventManager handlers, which resolve actors with GetSceneObjCtrl and switch their states,
 * spawn effects and send word-tip events. Skill results come in two forms: local engine events
 * carrying hero guids, and network PB data whose guids name players, mapped through the battle
 * engine to a player's first or main hero. The guid dictionaries, the main hero guid and the
 * stop-frame timers are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AssetLoad;
using CysaVel;
using CysaVel.UI;
using Battle.Engine;
using Battle.Engine.InputData;
using Battle.ViewController;
using UnityEngine;
using Debug = UnityEngine.Debug;
using PB = CysaVel.PB;

namespace Battle
{
	/// <summary>
	/// Has no Unity Update of its own, so the owner drives it through OrderPreUpdate and
	/// OrderUpdate. LoadResource calls viewBattleTypeInterface, which only StartRunning assigns, so
	/// StartRunning must run before LoadResource.
	/// </summary>
	public class ViewManager : MonoBehaviour
	{
		/// <summary>
		/// Raised from OnSkillExport once per cast whose dead list is non-empty, after those actors
		/// have been switched to dead. The handler receives the export's own list, so changing it
		/// changes the cast data.
		/// </summary>
		public delegate void OnHeroDeadCB(List<long> deadHeroGUIDS);

		/// <summary>
		/// Raised from OnPVEBattleOver after the view FSM has switched to its Exit state. It is
		/// read through SceneManager.Instance.m_battleView, so it fires only when this manager is
		/// the one registered there.
		/// </summary>
		public delegate void OnAllMonsterDeath();

		public ViewManager.OnHeroDeadCB onHeroDead;

		public ViewManager.OnAllMonsterDeath onAllMonsterDead;

		/// <summary>
		/// The helper managers below are created by StartRunning only when null, and Destroy
		/// releases each one and sets it to null. They therefore exist only between StartRunning
		/// and Release, and event handlers that use them assume that window.
		/// </summary>
		public BattleEffectManager m_BattleEffectManager;

		public ShadowManager m_ShadowManager;

		public SafeAreaManager m_SafeAreaManager;

		public ViewSkillManager m_ViewSkillManager;

		public ViewModelManager m_ViewModelManager;

		public ViewUnloadManager m_ViewUnloadManager;

		/// <summary>
		/// Actor dictionaries keyed by hero guid. AddRemoteCharactor refuses a guid already present
		/// in any of the three, so a guid lives in at most one; GetSceneObjCtrl searches players,
		/// then enemies, then NPCs.
		/// </summary>
		private Dictionary<long, ViewActor> m_players = new Dictionary<long, ViewActor>();

		private Dictionary<long, ViewActor> m_enemys = new Dictionary<long, ViewActor>();

		private Dictionary<long, ViewActor> m_npcs = new Dictionary<long, ViewActor>();

		/// <summary>
		/// Keyed by the projectile's instance uid. CreateProjector adds entries, UnloadProjector
		/// and Destroy remove them, and OrderUpdateSkillProjector ticks every entry each frame.
		/// </summary>
		private Dictionary<long, SkillProjector> m_skillProjectors = new Dictionary<long, SkillProjector>();

		/// <summary>
		/// Keyed by buff instance uid. CreateBuff stores a buff only when its BuffBase produced a
		/// buffGameObject, so a buff can be live in logic without an entry here.
		/// </summary>
		private Dictionary<long, BuffBase> m_buffs = new Dictionary<long, BuffBase>();

		/// <summary>
		/// Buff data whose dictionary row has buffType 1, kept by uid. CreateBuff records it before
		/// the visual checks, so it is kept even when no effect is shown, and UnloadBuff drops it.
		/// </summary>
		private Dictionary<long, InstBuffData> m_foreverBuffs = new Dictionary<long, InstBuffData>();

		/// <summary>
		/// Filled by HandleCharactorDie and drained by CheckClearCharactorDie during each
		/// OrderUpdate, so a queued actor is hidden on the next frame at the latest.
		/// </summary>
		private List<ViewActor> m_deadActorList = new List<ViewActor>();

		private Dictionary<long, DragonTreasureViewObject> m_treasureObjects = new Dictionary<long, DragonTreasureViewObject>();

		/// <summary>
		/// Stays -1 until LoadResource copies the room's main hero guid or SetMainPlayer assigns
		/// one. While it names no entry in m_players, PlayerObjCtrl returns null.
		/// </summary>
		private long m_MainHeroGUID = -1L;

		/// <summary>
		/// Heroes currently queued in m_ActorModelLoadDelayProcess, keyed by guid. OnPlayerChange
		/// uses it to avoid queuing the same hero twice and to cancel a pending add when an unload
		/// for that guid arrives first.
		/// </summary>
		private Dictionary<long, Battle.Engine.EngineHero> m_WaitAddEnginHero = new Dictionary<long, Battle.Engine.EngineHero>();

		public SceneManager sceneManager;

		public ViewFSMController fsmController;

		public ViewBattleTypeInterface viewBattleTypeInterface;

		/// <summary>
		/// Reused for every actor name built in AddRemoteCharactor; it is emptied at the start of
		/// each use so earlier names do not leak in. Init creates it.
		/// </summary>
		private StringBuilder m_actorNameSB;

		/// <summary>
		/// Delays creating remote MMO player actors; OnPlayerChange sets its callback to
		/// DelayAddRemoteCharactorCB and its delay to 0.3 before each enqueue.
		/// </summary>
		private DelayProcesser<Battle.Engine.EngineHero> m_ActorModelLoadDelayProcess;

		/// <summary>
		/// Delays model unloads; UnLoadViewModel sets its callback to DelayUnLoadViewModelCB and
		/// its delay to 0.3, and LoadViewModel can pull an actor back out of it.
		/// </summary>
		private DelayProcesser<ViewActor> m_ActorModelUnLoadDelayProcess;

		public GameObject particleAnchor;

		public GameObject noneMountObjAnchor;

		public GameObject obstacleAnchor;

		private GameObject m_wordTipStaticAnthor;

		private GameObject m_wordTipMoveWordsPlayerAnthor;

		private GameObject m_wordTipMoveWordsEnemyAnthor;

		private GameObject m_wordTipMoveOtherAnthor;

		private GameObject m_attentionAnchor;

		public Transform playerRoot;

		public Transform enemyRoot;

		public GameObject battleRoot;

		public GameObject transGateRoot;

		public GameObject safeAreaRoot;

		/// <summary>
		/// Master switch for both per-frame entry points; Destroy clears it. Each flag below
		/// enables one step of OrderUpdate or OrderPreUpdate, and StartRunning sets them all to
		/// true.
		/// </summary>
		public bool working;

		public bool fsmUpdate;

		public bool checkDieUpdate;

		public bool stopFrameUpdate;

		public bool actorUpdate;

		public bool projectUpdate;

		public bool actorUIUpdate;

		public bool safaAreaUpdate;

		public bool viewUnloadUpdate;

		private bool m_isWin;

		private bool m_isHaveUpLevelEvt;

		/// <summary>
		/// Set from OnOrderEnemyBorn to the order of the enemy wave that entered battle.
		/// </summary>
		private int m_currEnemyOrder;

		/// <summary>
		/// Set from OnOrderEnemyDead to the order carried by the last dead-order event.
		/// </summary>
		private int m_currEnemyOrderDead;

		/// <summary>
		/// Set by SetMainPlayer to the new main actor, the same actor handed to the camera's follow
		/// target.
		/// </summary>
		private ViewActor m_cameraTargetActor;

		/// <summary>
		/// The actor whose sign is lit as the main hero's target; OnChangeMainTarget turns the old
		/// sign off before replacing it.
		/// </summary>
		private ViewActor m_attackEnemyActor;

		/// <summary>
		/// Static, so shared by every instance; IsHideSkillExport only reads it.
		/// </summary>
		public static bool m_isHideSkillExport = false;

		/// <summary>
		/// The last delta passed to OrderUpdate, kept public for other code to read during the
		/// frame.
		/// </summary>
		public float deltaTime;

		/// <summary>
		/// Stop-frame state runs in two phases on real time: m_delayTime with m_delayCurTime and
		/// m_stopFrameDelayTime counts down to the freeze, then m_isTime with m_curTime and
		/// m_stropFrameTime counts down to the resume. At most one of the two flags is true at a
		/// time.
		/// </summary>
		private bool m_delayTime;

		private float m_delayCurTime;

		private float m_stopFrameDelayTime;

		private bool m_isTime;

		private float m_curTime;

		private float m_stropFrameTime;

		/// <summary>
		/// Actors hidden by FubenActionHideActors, kept so FubenActionResumeShowActors can show
		/// exactly the same ones again; null when nothing is hidden.
		/// </summary>
		private List<ViewActor> fubenActoinController;

		/// <summary>
		/// Obstacle components keyed by obstacle guid, filled by LoadObstacleEffectObj; the first
		/// component stored for a guid is the one kept.
		/// </summary>
		public Dictionary<long, Obstacle> m_Obstacle = new Dictionary<long, Obstacle>();

		public Dictionary<long, ViewActor> Players
		{
			get
			{
				return this.m_players;
			}
		}

		public Dictionary<long, ViewActor> Enemys
		{
			get
			{
				return this.m_enemys;
			}
		}

		public Dictionary<long, ViewActor> Npcs
		{
			get
			{
				return this.m_npcs;
			}
		}

		public Dictionary<long, BuffBase> Buffs
		{
			get
			{
				return this.m_buffs;
			}
		}

		public Dictionary<long, InstBuffData> ForeverBuffs
		{
			get
			{
				return this.m_foreverBuffs;
			}
		}

		/// <summary>
		/// Builds a new merged dictionary on every read. Entries from m_buffs go in first, then
		/// forever buffs whose uid is not yet present, so when a uid is in both, the BuffBase's own
		/// m_buffData wins. Example: m_buffs {5}, m_foreverBuffs {5, 9} gives 5 from the BuffBase
		/// and 9 from the forever entry.
		/// </summary>
		public Dictionary<long, InstBuffData> AllBuffs
		{
			get
			{
				Dictionary<long, InstBuffData> allBuffs = new Dictionary<long, InstBuffData>();
				foreach (KeyValuePair<long, BuffBase> buff in this.m_buffs)
				{
					if (!allBuffs.ContainsKey(buff.Key))
					{
						allBuffs[buff.Key] = buff.Value.m_buffData;
					}
				}
				foreach (KeyValuePair<long, InstBuffData> foreverBuff in this.m_foreverBuffs)
				{
					if (!allBuffs.ContainsKey(foreverBuff.Key))
					{
						allBuffs[foreverBuff.Key] = foreverBuff.Value;
					}
				}
				return allBuffs;
			}
		}

		public Dictionary<long, DragonTreasureViewObject> TreasureObjects
		{
			get
			{
				return this.m_treasureObjects;
			}
		}

		/// <summary>
		/// The four word-tip anchors below are created lazily on first read: a GameObject with a
		/// UIPanel of depth 1 is put on the UI layer, registered with the UI manager on the SCENE
		/// layer and reset to unit scale at the origin. Because Unity's == treats a destroyed
		/// object as null, a destroyed anchor is rebuilt on the next read.
		/// </summary>
		public GameObject WordTipStaticAnthor
		{
			get
			{
				if (this.m_wordTipStaticAnthor == null)
				{
					this.m_wordTipStaticAnthor = new GameObject("WordTipStaticAnthor");
					this.m_wordTipStaticAnthor.AddComponent<UIPanel>().depth = 1;
					UITools.SetUILayer(this.m_wordTipStaticAnthor, false);
					CysaVel.UI.UIManager.Instance.AddPanel(this.m_wordTipStaticAnthor.GetComponent<UIPanel>(), UILayerEnum.SCENE, false);
					this.m_wordTipStaticAnthor.transform.localScale = Vector3.one;
					this.m_wordTipStaticAnthor.transform.localPosition = Vector3.zero;
				}
				return this.m_wordTipStaticAnthor;
			}
		}

		public GameObject WordTipMoveWordsPlayerAnthor
		{
			get
			{
				if (this.m_wordTipMoveWordsPlayerAnthor == null)
				{
					this.m_wordTipMoveWordsPlayerAnthor = new GameObject("WordTipMoveWordsPlayerAnthor");
					this.m_wordTipMoveWordsPlayerAnthor.AddComponent<UIPanel>().depth = 1;
					UITools.SetUILayer(this.m_wordTipMoveWordsPlayerAnthor, false);
					CysaVel.UI.UIManager.Instance.AddPanel(this.m_wordTipMoveWordsPlayerAnthor.GetComponent<UIPanel>(), UILayerEnum.SCENE, false);
					this.m_wordTipMoveWordsPlayerAnthor.transform.localScale = Vector3.one;
					this.m_wordTipMoveWordsPlayerAnthor.transform.localPosition = Vector3.zero;
				}
				return this.m_wordTipMoveWordsPlayerAnthor;
			}
		}

		public GameObject WordTipMoveWordsEnemyAnthor
		{
			get
			{
				if (this.m_wordTipMoveWordsEnemyAnthor == null)
				{
					this.m_wordTipMoveWordsEnemyAnthor = new GameObject("WordTipMoveWordsEnemyAnthor");
					this.m_wordTipMoveWordsEnemyAnthor.AddComponent<UIPanel>().depth = 1;
					UITools.SetUILayer(this.m_wordTipMoveWordsEnemyAnthor, false);
					CysaVel.UI.UIManager.Instance.AddPanel(this.m_wordTipMoveWordsEnemyAnthor.GetComponent<UIPanel>(), UILayerEnum.SCENE, false);
					this.m_wordTipMoveWordsEnemyAnthor.transform.localScale = Vector3.one;
					this.m_wordTipMoveWordsEnemyAnthor.transform.localPosition = Vector3.zero;
				}
				return this.m_wordTipMoveWordsEnemyAnthor;
			}
		}

		public GameObject WordTipMoveWordsOtherAnthor
		{
			get
			{
				if (this.m_wordTipMoveOtherAnthor == null)
				{
					this.m_wordTipMoveOtherAnthor = new GameObject("WordTipMoveOtherAnthor");
					this.m_wordTipMoveOtherAnthor.AddComponent<UIPanel>().depth = 1;
					UITools.SetUILayer(this.m_wordTipMoveOtherAnthor, false);
					CysaVel.UI.UIManager.Instance.AddPanel(this.m_wordTipMoveOtherAnthor.GetComponent<UIPanel>(), UILayerEnum.SCENE, false);
					this.m_wordTipMoveOtherAnthor.transform.localScale = Vector3.one;
					this.m_wordTipMoveOtherAnthor.transform.localPosition = Vector3.zero;
				}
				return this.m_wordTipMoveOtherAnthor;
			}
		}

		/// <summary>
		/// Unlike the word-tip anchors, this panel is registered on the ATTENTION layer, its layer
		/// is set through ViewTools to "UI", and its depth, scale and position are left at their
		/// defaults.
		/// </summary>
		public GameObject AttentionAnchor
		{
			get
			{
				if (this.m_attentionAnchor == null)
				{
					this.m_attentionAnchor = new GameObject("AttentionAnchor");
					UIPanel panel = this.m_attentionAnchor.AddComponent<UIPanel>();
					CysaVel.UI.UIManager.Instance.AddPanel(panel, UILayerEnum.ATTENTION, false);
					ViewTools.SetViewObjLayer(this.m_attentionAnchor, "UI", false);
				}
				return this.m_attentionAnchor;
			}
		}

		public long MainHeroGUID
		{
			get
			{
				return this.m_MainHeroGUID;
			}
		}

		/// <summary>
		/// Searches players, then enemies, then NPCs, and returns null when the guid is in none of
		/// them. Callers must handle null.
		/// </summary>
		public ViewActor GetSceneObjCtrl(long guid)
		{
			if (this.m_players.ContainsKey(guid))
			{
				return this.m_players[guid];
			}
			if (this.m_enemys.ContainsKey(guid))
			{
				return this.m_enemys[guid];
			}
			if (this.m_npcs.ContainsKey(guid))
			{
				return this.m_npcs[guid];
			}
			return null;
		}

		/// <summary>
		/// Null both when no player actor exists and when m_MainHeroGUID names no player, for
		/// example while it is still -1; callers must check before use.
		/// </summary>
		public ViewActor PlayerObjCtrl
		{
			get
			{
				if (this.m_players.Count > 0)
				{
					if (this.m_players.ContainsKey(this.m_MainHeroGUID))
					{
						return this.m_players[this.m_MainHeroGUID];
					}
					return null;
				}
				else
				{
					return null;
				}
			}
		}

		public bool isWin
		{
			get
			{
				return this.m_isWin;
			}
			set
			{
				this.m_isWin = value;
			}
		}

		public bool isHaveUpLevelEvt
		{
			get
			{
				return this.m_isHaveUpLevelEvt;
			}
			set
			{
				this.m_isHaveUpLevelEvt = value;
			}
		}

		public int currEnemyOrder
		{
			get
			{
				return this.m_currEnemyOrder;
			}
			set
			{
				this.m_currEnemyOrder = value;
			}
		}

		public int currEnemyOrderDead
		{
			get
			{
				return this.m_currEnemyOrderDead;
			}
			set
			{
				this.m_currEnemyOrderDead = value;
			}
		}

		public ViewActor cameraTargetActor
		{
			get
			{
				return this.m_cameraTargetActor;
			}
			set
			{
				this.m_cameraTargetActor = value;
			}
		}

		public ViewActor attackEnemyActor
		{
			get
			{
				return this.m_attackEnemyActor;
			}
			set
			{
				this.m_attackEnemyActor = value;
			}
		}

		public bool IsHideSkillExport
		{
			get
			{
				return ViewManager.m_isHideSkillExport;
			}
		}

		/// <summary>
		/// Builds the battle hierarchy once. battleRoot is marked DontDestroyOnLoad, so it and
		/// every anchor parented under it survive scene loads. The word-tip and attention anchors
		/// are not parented to battleRoot.
		/// </summary>
		public void Init(SceneManager sceneManager)
		{
			this.sceneManager = sceneManager;
			// The FSM controller takes this manager and is initialised here, but it is only
			// started in StartRunning.
			this.fsmController = new ViewFSMController(this);
			this.fsmController.InitState();
			this.battleRoot = new GameObject("battleRoot");
			UnityEngine.Object.DontDestroyOnLoad(this.battleRoot);
			this.particleAnchor = new GameObject("ParticleAnchor");
			this.particleAnchor.transform.SetParent(this.battleRoot.transform);
			this.noneMountObjAnchor = new GameObject("NoneMountObjAnchor");
			this.noneMountObjAnchor.transform.SetParent(this.battleRoot.transform);
			this.obstacleAnchor = new GameObject("ObstacleAnchor");
			this.obstacleAnchor.transform.SetParent(this.battleRoot.transform);
			this.playerRoot = new GameObject("battle_player").transform;
			this.playerRoot.transform.SetParent(this.battleRoot.transform);
			this.enemyRoot = new GameObject("battle_enemy").transform;
			this.enemyRoot.transform.SetParent(this.battleRoot.transform);
			this.transGateRoot = new GameObject("transfer_gate");
			this.transGateRoot.transform.SetParent(this.battleRoot.transform);
			this.safeAreaRoot = new GameObject("safe_area");
			this.safeAreaRoot.transform.SetParent(this.battleRoot.transform);
			// The empty ifs exist only to read each lazy anchor property, forcing its panel to be
			// created now instead of on first use during battle.
			if (this.WordTipStaticAnthor == null)
			{
			}
			if (this.WordTipMoveWordsPlayerAnthor == null)
			{
			}
			if (this.WordTipMoveWordsEnemyAnthor == null)
			{
			}
			if (this.WordTipMoveWordsOtherAnthor == null)
			{
			}
			if (this.AttentionAnchor == null)
			{
			}
			this.m_actorNameSB = new StringBuilder();
		}

		/// <summary>
		/// Subscribes to logic events, enables every update step and starts the FSM, then creates
		/// any helper that Destroy cleared or that was never created. Calling it again after
		/// Release rebuilds those helpers.
		/// </summary>
		public void StartRunning()
		{
			this.RegisterSceneEvents();
			this.working = true;
			this.fsmUpdate = true;
			this.checkDieUpdate = true;
			this.stopFrameUpdate = true;
			this.actorUpdate = true;
			this.projectUpdate = true;
			this.actorUIUpdate = true;
			this.safaAreaUpdate = true;
			this.viewUnloadUpdate = true;
			this.fsmController.Start();
			if (this.m_BattleEffectManager == null)
			{
				this.m_BattleEffectManager = new BattleEffectManager();
			}
			if (this.m_ShadowManager == null)
			{
				this.m_ShadowManager = new ShadowManager();
			}
			if (this.m_SafeAreaManager == null)
			{
				this.m_SafeAreaManager = new SafeAreaManager();
			}
			if (this.m_ViewSkillManager == null)
			{
				this.m_ViewSkillManager = new ViewSkillManager();
			}
			if (this.m_ViewModelManager == null)
			{
				this.m_ViewModelManager = new ViewModelManager();
			}
			if (this.m_ViewUnloadManager == null)
			{
				this.m_ViewUnloadManager = new ViewUnloadManager();
			}
			if (this.m_ActorModelUnLoadDelayProcess == null)
			{
				this.m_ActorModelUnLoadDelayProcess = new DelayProcesser<ViewActor>();
			}
			if (this.m_ActorModelLoadDelayProcess == null)
			{
				this.m_ActorModelLoadDelayProcess = new DelayProcesser<Battle.Engine.EngineHero>();
			}
			// Picks the battle-mode handler from the scene type and battle type; LoadResource,
			// OnDead handling and BattleFinish all go through it.
			this.viewBattleTypeInterface = ViewBattleTypeInterfaceTool.GetBattleInterface(this.sceneManager.sceneType, this.sceneManager.battleType);
		}

		/// <summary>
		/// Unsubscribes before tearing down, so no logic event can reach a handler while the
		/// dictionaries are being cleared. The battle-mode handler is released last and stays
		/// assigned.
		/// </summary>
		public void Release()
		{
			this.UnRegisterSceneEvents();
			this.Destroy();
			if (this.viewBattleTypeInterface != null)
			{
				this.viewBattleTypeInterface.Release();
			}
		}

		/// <summary>
		/// Stops updates and the FSM, tells listeners every actor guid is disappearing, destroys
		/// all actors, projectiles and buffs, hides treasure objects, empties the pending-add map
		/// and releases each helper. The objects under battleRoot are not destroyed here.
		/// </summary>
		private void Destroy()
		{
			this.working = false;
			this.fsmController.Stop();
			// One disappear event lists every player, enemy and NPC guid and is sent before any
			// actor is destroyed.
			SEvt_CharactorDisAppear sEvt_CharactorDisAppear = new SEvt_CharactorDisAppear();
			sEvt_CharactorDisAppear.guid.AddRange(this.m_players.Keys);
			sEvt_CharactorDisAppear.guid.AddRange(this.m_enemys.Keys);
			sEvt_CharactorDisAppear.guid.AddRange(this.m_npcs.Keys);
			SceneEventManager.SendEvent(sEvt_CharactorDisAppear);
			foreach (KeyValuePair<long, ViewActor> player in this.m_players)
			{
				player.Value.Destroy(false);
			}
			this.m_players.Clear();
			foreach (KeyValuePair<long, ViewActor> enemy in this.m_enemys)
			{
				enemy.Value.Destroy(false);
			}
			this.m_enemys.Clear();
			foreach (KeyValuePair<long, ViewActor> npc in this.m_npcs)
			{
				npc.Value.Destroy(false);
			}
			this.m_npcs.Clear();
			foreach (SkillProjector projector in this.m_skillProjectors.Values)
			{
				projector.Destroy();
			}
			this.m_skillProjectors.Clear();
			foreach (BuffBase buff in this.m_buffs.Values)
			{
				buff.Destroy();
			}
			this.m_buffs.Clear();
			this.m_foreverBuffs.Clear();
			// Treasure objects are hidden with argument 0, while RemoveStillSceneObject uses 2 for
			// a single removal.
			foreach (KeyValuePair<long, DragonTreasureViewObject> treasure in this.m_treasureObjects)
			{
				treasure.Value.Hide(0);
			}
			this.m_treasureObjects.Clear();
			this.m_WaitAddEnginHero.Clear();
			if (this.m_BattleEffectManager != null)
			{
				this.m_BattleEffectManager.Release();
				this.m_BattleEffectManager = null;
			}
			if (this.m_ShadowManager != null)
			{
				this.m_ShadowManager.Release();
				this.m_ShadowManager = null;
			}
			if (this.m_SafeAreaManager != null)
			{
				this.m_SafeAreaManager.Release();
				this.m_SafeAreaManager = null;
			}
			if (this.m_ViewSkillManager != null)
			{
				this.m_ViewSkillManager.Release();
				this.m_ViewSkillManager = null;
			}
			if (this.m_ViewModelManager != null)
			{
				this.m_ViewModelManager.Release();
				this.m_ViewModelManager = null;
			}
			if (this.m_ViewUnloadManager != null)
			{
				this.m_ViewUnloadManager.Release();
				this.m_ViewUnloadManager = null;
			}
			if (this.m_ActorModelUnLoadDelayProcess != null)
			{
				this.m_ActorModelUnLoadDelayProcess.Release();
				this.m_ActorModelUnLoadDelayProcess = null;
			}
			if (this.m_ActorModelLoadDelayProcess != null)
			{
				this.m_ActorModelLoadDelayProcess.Release();
				this.m_ActorModelLoadDelayProcess = null;
			}
			this.fubenActoinController = null;
		}

		/// <summary>
		/// Strips UI, warning effects, signs, hit effects and buff effects from every player, enemy
		/// and NPC. The actors themselves remain in the dictionaries and in the scene.
		/// </summary>
		public void BattleFinishHide()
		{
			using (Dictionary<long, ViewActor>.ValueCollection.Enumerator playerEnumerator = this.Players.Values.GetEnumerator())
			{
				while (playerEnumerator.MoveNext())
				{
					ViewActor player = playerEnumerator.Current;
					player.actorUI.Hide();
					player.earlyEffect.Hide();
					player.actorSgin.Hide();
					player.UnLoadHitEffect();
					player.UnloadBuffEffect();
				}
			}
			using (Dictionary<long, ViewActor>.ValueCollection.Enumerator enemyEnumerator = this.Enemys.Values.GetEnumerator())
			{
				while (enemyEnumerator.MoveNext())
				{
					ViewActor enemy = enemyEnumerator.Current;
					enemy.actorUI.Hide();
					enemy.earlyEffect.Hide();
					enemy.actorSgin.Hide();
					enemy.UnLoadHitEffect();
					enemy.UnloadBuffEffect();
				}
			}
			using (Dictionary<long, ViewActor>.ValueCollection.Enumerator npcEnumerator = this.Npcs.Values.GetEnumerator())
			{
				while (npcEnumerator.MoveNext())
				{
					ViewActor npc = npcEnumerator.Current;
					npc.actorUI.Hide();
					npc.earlyEffect.Hide();
					npc.actorSgin.Hide();
					npc.UnLoadHitEffect();
					npc.UnloadBuffEffect();
				}
			}
		}

		/// <summary>
		/// Runs the enabled steps in a fixed order: FSM, actors, projectiles, queued dead actors,
		/// stop frame, safe area and unload manager. The last two are also skipped when their
		/// manager is null, which is the case after Destroy.
		/// </summary>
		public void OrderUpdate(float deltaTime)
		{
			if (!this.working)
			{
				return;
			}
			this.deltaTime = deltaTime;
			if (this.fsmUpdate)
			{
				this.fsmController.UpdateState();
			}
			if (this.actorUpdate)
			{
				this.OrderUpdateActor(deltaTime);
			}
			if (this.projectUpdate)
			{
				this.OrderUpdateSkillProjector(deltaTime);
			}
			if (this.checkDieUpdate)
			{
				this.CheckClearCharactorDie();
			}
			if (this.stopFrameUpdate)
			{
				this.UpdateStopFrame();
			}
			if (this.safaAreaUpdate && this.m_SafeAreaManager != null)
			{
				this.m_SafeAreaManager.OrderUpdate(deltaTime);
			}
			if (this.viewUnloadUpdate && this.m_ViewUnloadManager != null)
			{
				this.m_ViewUnloadManager.OrderUpdate();
			}
		}

		/// <summary>
		/// Runs before OrderUpdate and only refreshes actor-facing state that depends on the
		/// camera.
		/// </summary>
		public void OrderPreUpdate(double deltaTime)
		{
			if (!this.working)
			{
				return;
			}
			if (this.actorUIUpdate)
			{
				this.OrderPreUpdateActor(deltaTime);
			}
		}

		/// <summary>
		/// The camera position is read once and shared by all actors for this pass. Only players
		/// and enemies take part; NPCs are not visited.
		/// </summary>
		private void OrderPreUpdateActor(double deltaTime)
		{
			Vector3 cameraPos = CysaVel.SceneCameraMgr.Instance.GetCurCamera().transform.position;
			using (Dictionary<long, ViewActor>.Enumerator playerEnumerator = this.m_players.GetEnumerator())
			{
				while (playerEnumerator.MoveNext())
				{
					KeyValuePair<long, ViewActor> player = playerEnumerator.Current;
					player.Value.OrderPreUpdate(cameraPos);
				}
			}
			using (Dictionary<long, ViewActor>.Enumerator enemyEnumerator = this.m_enemys.GetEnumerator())
			{
				while (enemyEnumerator.MoveNext())
				{
					KeyValuePair<long, ViewActor> enemy = enemyEnumerator.Current;
					enemy.Value.OrderPreUpdate(cameraPos);
				}
			}
		}

		/// <summary>
		/// Only players and enemies are updated; NPC actors get no OrderUpdate call from here.
		/// </summary>
		private void OrderUpdateActor(double deltaTime)
		{
			using (Dictionary<long, ViewActor>.Enumerator playerEnumerator = this.m_players.GetEnumerator())
			{
				while (playerEnumerator.MoveNext())
				{
					KeyValuePair<long, ViewActor> player = playerEnumerator.Current;
					player.Value.OrderUpdate();
				}
			}
			using (Dictionary<long, ViewActor>.Enumerator enemyEnumerator = this.m_enemys.GetEnumerator())
			{
				while (enemyEnumerator.MoveNext())
				{
					KeyValuePair<long, ViewActor> enemy = enemyEnumerator.Current;
					enemy.Value.OrderUpdate();
				}
			}
		}

		/// <summary>
		/// Iterates the live dictionary, so a projector's OrderedUpdate must not add or remove
		/// projectors through this manager, or the enumeration throws.
		/// </summary>
		private void OrderUpdateSkillProjector(double deltaTime)
		{
			foreach (KeyValuePair<long, SkillProjector> projector in this.m_skillProjectors)
			{
				projector.Value.OrderedUpdate();
			}
		}

		/// <summary>
		/// Each of the 24 event types is bound to one handler. UnRegisterSceneEvents lists the same
		/// 24 pairs in a different order; a new event must be added to both lists.
		/// </summary>
		private void RegisterSceneEvents()
		{
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_InterruptSkill, new SceneEventManager.EventHandler(this.OnInterruptSkill));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_SkillExport, new SceneEventManager.EventHandler(this.OnSkillExport));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_RemoteSkillExport, new SceneEventManager.EventHandler(this.OnMMOLocalExport));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_EndSkill, new SceneEventManager.EventHandler(this.OnEndSkill));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_HeroMove, new SceneEventManager.EventHandler(this.OnHeroMove));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToSence_PVEBattleOver, new SceneEventManager.EventHandler(this.OnPVEBattleOver));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, new SceneEventManager.EventHandler(this.OnOrderEnemyBorn));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, new SceneEventManager.EventHandler(this.OnOrderEnemyDead));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, new SceneEventManager.EventHandler(this.OnExchangeMainHero));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_PlayerChange, new SceneEventManager.EventHandler(this.OnPlayerChange));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ObjChange, new SceneEventManager.EventHandler(this.OnObjectChange));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_BeAttackStateChange, new SceneEventManager.EventHandler(this.OnBeAttackStateChange));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_RequestMoveDone, new SceneEventManager.EventHandler(this.OnRequestMoveToTargetActionDone));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_HeroDeadEvent, new SceneEventManager.EventHandler(this.OnHeroDead));
			SceneEventManager.Register(SceneEvent.Type.Battlet_LogicToScene_MainHeroTargetChange, new SceneEventManager.EventHandler(this.OnChangeMainTarget));
			SceneEventManager.Register(SceneEvent.Type.Player_UpLevel, new SceneEventManager.EventHandler(this.OnPlayerLevel));
			SceneEventManager.Register(SceneEvent.Type.SEvt_ViewActorAI_SwitchState, new SceneEventManager.EventHandler(this.OnViewActorAISwitchState));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_HeroReboen, new SceneEventManager.EventHandler(this.OnHeroRebornAction));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_Ride, new SceneEventManager.EventHandler(this.OnRideActionView));
			SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_RideCanUse, new SceneEventManager.EventHandler(this.OnCanUseRideChange));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, new SceneEventManager.EventHandler(this.OnExchangeTeam));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_Detect, new SceneEventManager.EventHandler(this.OnDetect));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ObstacleEvent, new SceneEventManager.EventHandler(this.OnChangeObstacleState));
			SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_Error, new SceneEventManager.EventHandler(this.OnBattleLogicToSceneError));
		}

		/// <summary>
		/// Builds fresh delegates from the same methods used in RegisterSceneEvents, so removal
		/// depends on SceneEventManager matching delegates by target and method.
		/// </summary>
		private void UnRegisterSceneEvents()
		{
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_InterruptSkill, new SceneEventManager.EventHandler(this.OnInterruptSkill));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_SkillExport, new SceneEventManager.EventHandler(this.OnSkillExport));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_RemoteSkillExport, new SceneEventManager.EventHandler(this.OnMMOLocalExport));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_EndSkill, new SceneEventManager.EventHandler(this.OnEndSkill));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_HeroMove, new SceneEventManager.EventHandler(this.OnHeroMove));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToSence_PVEBattleOver, new SceneEventManager.EventHandler(this.OnPVEBattleOver));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, new SceneEventManager.EventHandler(this.OnOrderEnemyBorn));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle, new SceneEventManager.EventHandler(this.OnOrderEnemyDead));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero, new SceneEventManager.EventHandler(this.OnExchangeMainHero));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_PlayerChange, new SceneEventManager.EventHandler(this.OnPlayerChange));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ObjChange, new SceneEventManager.EventHandler(this.OnObjectChange));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_BeAttackStateChange, new SceneEventManager.EventHandler(this.OnBeAttackStateChange));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_RequestMoveDone, new SceneEventManager.EventHandler(this.OnRequestMoveToTargetActionDone));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_HeroDeadEvent, new SceneEventManager.EventHandler(this.OnHeroDead));
			SceneEventManager.UnRegister(SceneEvent.Type.Battlet_LogicToScene_MainHeroTargetChange, new SceneEventManager.EventHandler(this.OnChangeMainTarget));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_HeroReboen, new SceneEventManager.EventHandler(this.OnHeroRebornAction));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_Ride, new SceneEventManager.EventHandler(this.OnRideActionView));
			SceneEventManager.UnRegister(SceneEvent.Type.Player_UpLevel, new SceneEventManager.EventHandler(this.OnPlayerLevel));
			SceneEventManager.UnRegister(SceneEvent.Type.SEvt_ViewActorAI_SwitchState, new SceneEventManager.EventHandler(this.OnViewActorAISwitchState));
			SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_RideCanUse, new SceneEventManager.EventHandler(this.OnCanUseRideChange));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, new SceneEventManager.EventHandler(this.OnExchangeTeam));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_Detect, new SceneEventManager.EventHandler(this.OnDetect));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ObstacleEvent, new SceneEventManager.EventHandler(this.OnChangeObstacleState));
			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_Error, new SceneEventManager.EventHandler(this.OnBattleLogicToSceneError));
		}

		/// <summary>
		/// When the ride-allowed flag turns false while the room's main hero is riding, a dismount
		/// request is sent through ExportMainHeroRideState(0). The hero is looked up by the room
		/// data's guid, not by m_MainHeroGUID.
		/// </summary>
		private void OnCanUseRideChange(SceneEvent msg)
		{
			SceneEvent_GrowTogic_RideCanUse sceneEvent_GrowTogic_RideCanUse = msg as SceneEvent_GrowTogic_RideCanUse;
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(this.sceneManager.m_roomData.mainHeroGUID);
			if (sceneObjCtrl != null && sceneObjCtrl.actorRide.IsRiding() && !sceneEvent_GrowTogic_RideCanUse.isCan)
			{
				this.ExportMainHeroRideState(0);
			}
		}

		/// <summary>
		/// Does nothing when the actor's guid already equals m_MainHeroGUID. Otherwise it moves the
		/// main-hero marks, camera follow, minimap target and region loading to the new actor.
		/// </summary>
		private void SetMainPlayer(ViewActor actor)
		{
			if (this.m_MainHeroGUID != actor.instHeroData.guid)
			{
				// PlayerObjCtrl still resolves the previous main hero here because m_MainHeroGUID
				// is only reassigned afterwards; reordering these steps would leave the old sign
				// lit.
				if (this.PlayerObjCtrl != null)
				{
					this.PlayerObjCtrl.actorSgin.SetSignActive(false);
					this.PlayerObjCtrl.actorSgin.SetSginLigftCircle(SginLigftCircle.SginLigftType.otherType);
				}
				this.m_MainHeroGUID = actor.instHeroData.guid;
				this.cameraTargetActor = actor;
				CysaVel.SceneCameraMgr.Instance.SetFollowTarget(actor);
				MiniMapMgr.Inst.SetTargetPlayer(actor.gameObject);
				actor.actorSgin.SetSignActive(true);
				actor.actorSgin.SetSginLigftCircle(SginLigftCircle.SginLigftType.mainType);
				this.AddSECTR(actor);
				// In MMO battles viewBattleTypeInterface is cast to ViewMMOManager to load the
				// main role's collider, so that mode expects the handler chosen in StartRunning to
				// be of that type.
				if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
				{
					(this.viewBattleTypeInterface as ViewMMOManager).LoadMainRoleCollider();
				}
				actor.actorMiniMap.Init(actor);
				// Only actors whose model is a PlayerModel refresh their shadow; the real-shadow
				// toggle runs for every new main actor.
				PlayerModel playerModel = actor.actorModel as PlayerModel;
				if (playerModel != null)
				{
					playerModel.UpdateShadow();
				}
				actor.ToggleRealShadowShow();
			}
		}

		/// <summary>
		/// Adds a SECTR_Member that updates its bounds on movement, once per actor, then points the
		/// shared region-loader follower at this actor. Only one actor drives region loading at a
		/// time, so the latest caller wins.
		/// </summary>
		public SECTR_RegionLoader AddSECTR(ViewActor actor)
		{
			if (null == actor.GetComponent<SECTR_Member>())
			{
				SECTR_Member member = actor.gameObject.AddComponent<SECTR_Member>();
				member.BoundsUpdateMode = SECTR_Member.BoundsUpdateModes.Movement;
			}
			SECTR_RegionLoaderFollower.Instance.SetTarget(actor.transform);
			return SECTR_RegionLoaderFollower.Instance.GetComponent<SECTR_RegionLoader>();
		}

		/// <summary>
		/// Copies the room's main hero guid before the mode handler loads its resources, so code
		/// reached from that load already sees the right guid.
		/// </summary>
		public void LoadResource()
		{
			this.m_MainHeroGUID = this.sceneManager.m_roomData.mainHeroGUID;
			this.viewBattleTypeInterface.LoadResource();
		}

		/// <summary>
		/// Creates and registers a view actor for an engine hero and returns it, or returns null
		/// when the guid is already in any actor dictionary or the prefab fails to load. Every
		/// actor, enemy or NPC included, is parented under playerRoot.
		/// </summary>
		public ViewActor AddRemoteCharactor(Battle.Engine.EngineHero heroData, bool isShow = true)
		{
			if (this.m_players.ContainsKey(heroData.guid))
			{
				if (Debug.logger.logEnabled)
				{
					LogFact.Inst().LogError("m_players:" + heroData.guid);
				}
				return null;
			}
			if (this.m_enemys.ContainsKey(heroData.guid))
			{
				if (Debug.logger.logEnabled)
				{
					LogFact.Inst().LogError("m_enemys:" + heroData.guid);
				}
				return null;
			}
			if (this.m_npcs.ContainsKey(heroData.guid))
			{
				if (Debug.logger.logEnabled)
				{
					LogFact.Inst().LogError("m_npcs:" + heroData.guid);
				}
				return null;
			}
			// The prefab is loaded by path each time; LoadResourceBlock may return null, in which
			// case nothing is instantiated.
			UnityEngine.Object prefab = ResourceManager.Instance.LoadResourceBlock("Models/ViewActor");
			if (prefab == null)
			{
				return null;
			}
			GameObject actorObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			ViewActor viewActor = actorObj.GetComponent<ViewActor>();
			ViewTools.SetViewObjLayer(actorObj, "Battle", true);
			actorObj.transform.parent = this.playerRoot;
			Vector3 positionReal;
			Vector3 spawnPos = heroData.initLocalPosition;
			// In DragonTreasure battles, monsters take the main player's current height instead of
			// their own spawn height, but only while a main player actor exists.
			if (this.sceneManager.battleType == DictBattleTypeEnum.DragonTreasure && heroData.objType == ObjType.MONSTER && this.PlayerObjCtrl != null)
			{
				spawnPos = new Vector3(spawnPos.x, this.PlayerObjCtrl.LocalPosition.y, spawnPos.z);
			}
			// The spawn point is first checked against the movement colliders; when that check
			// fails, the plain position validation supplies the corrected point.
			if (!CommonUtil.PositionOnMoveCollideValidate(spawnPos, out positionReal))
			{
				CommonUtil.PositionValidate(spawnPos, out positionReal);
			}
			actorObj.transform.localPosition = positionReal;
			actorObj.transform.forward = heroData.initForward;
			actorObj.transform.localScale = new Vector3((float)heroData.scaleFactor, (float)heroData.scaleFactor, (float)heroData.scaleFactor);
			// The name joins player name, player id, object guid and hero guid. Example: name "A",
			// id 7, objGuid 3, guid 42 gives "A_7_3_heroGUID_42".
			this.m_actorNameSB.Remove(0, this.m_actorNameSB.Length);
			this.m_actorNameSB.Append(heroData.player.playerName);
			this.m_actorNameSB.Append("_");
			this.m_actorNameSB.Append(heroData.player.playerID);
			this.m_actorNameSB.Append("_");
			this.m_actorNameSB.Append(heroData.player.objGuid);
			this.m_actorNameSB.Append("_heroGUID_");
			this.m_actorNameSB.Append(heroData.guid);
			actorObj.name = this.m_actorNameSB.ToString();
			// objType decides which dictionary owns the actor; a type other than MONSTER, PLAYER
			// or NPC is only logged, and the actor is stored in none of them.
			if (heroData.objType == ObjType.MONSTER)
			{
				this.m_enemys.Add(heroData.guid, viewActor);
			}
			else if (heroData.objType == ObjType.PLAYER)
			{
				this.m_players.Add(heroData.guid, viewActor);
			}
			else if (heroData.objType == ObjType.NPC)
			{
				this.m_npcs.Add(heroData.guid, viewActor);
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("objType Error:" + heroData.objType);
			}
			// Init must run before LoadModel, and the show or hide choice is applied before Ready.
			// The appear event is sent only after the actor is fully set up.
			viewActor.Init(heroData, this);
			viewActor.LoadModel();
			if (isShow)
			{
				viewActor.Show();
			}
			else
			{
				viewActor.Hide();
			}
			viewActor.Ready();
			SEvt_CharactorApper sEvt_CharactorApper = new SEvt_CharactorApper();
			sEvt_CharactorApper.guid.Add(heroData.guid);
			SceneEventManager.SendEvent(sEvt_CharactorApper);
			return viewActor;
		}

		/// <summary>
		/// The disappear event is sent first and for any guid, even one with no actor. The actor is
		/// removed from whichever dictionary holds it before it is destroyed.
		/// </summary>
		public void DeleteRemoteCharactor(long guid)
		{
			SEvt_CharactorDisAppear sEvt_CharactorDisAppear = new SEvt_CharactorDisAppear();
			sEvt_CharactorDisAppear.guid.Add(guid);
			SceneEventManager.SendEvent(sEvt_CharactorDisAppear);
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(guid);
			if (sceneObjCtrl != null)
			{
				if (this.m_players.ContainsKey(guid))
				{
					this.m_players.Remove(guid);
				}
				if (this.m_enemys.ContainsKey(guid))
				{
					this.m_enemys.Remove(guid);
				}
				if (this.m_npcs.ContainsKey(guid))
				{
					this.m_npcs.Remove(guid);
				}
				sceneObjCtrl.Destroy(true);
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("hero guid:" + guid + "could not find ");
			}
		}

		/// <summary>
		/// data.guid names a player; the actor is looked up through that player's first hero, so
		/// the engine player must exist and have at least one hero.
		/// </summary>
		public void RefreshPlayerKeyState(InputTreasureKeyStateData data)
		{
			Battle.Engine.EnginePlayer playerByGuid = this.sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(playerByGuid.heros[0].guid);
			if (sceneObjCtrl != null)
			{
				if (data.haveKey)
				{
					sceneObjCtrl.ShowJiashaEffect(true);
				}
				else
				{
					sceneObjCtrl.HideJiashaEffect();
				}
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("hero guid:" + data.guid + "could not find ");
			}
		}

		public void RefreshPlayerCollectState(InputPlayerCollectStateData data)
		{
			Battle.Engine.EnginePlayer playerByGuid = this.sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(playerByGuid.heros[0].guid);
			if (sceneObjCtrl != null)
			{
				if (data.isCollecting)
				{
					sceneObjCtrl.OnSwitchCollect();
				}
				else
				{
					sceneObjCtrl.OnSwitchIdle();
				}
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("hero guid:" + data.guid + "could not find ");
			}
		}

		/// <summary>
		/// Writes the flag back onto the engine player before updating the view, then shows or
		/// hides the knife mark on the actor's head info. GetComponentInChildren(true) also finds
		/// an inactive HeadInfo3D.
		/// </summary>
		public void RefreshBeAttackState(InputTreasureBeAttackStateData data)
		{
			Battle.Engine.EnginePlayer playerByGuid = this.sceneManager.m_battleEngine.GetPlayerByGuid(data.guid);
			playerByGuid.isCanBeAttack = data.canBeAttack;
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(playerByGuid.heros[0].guid);
			if (sceneObjCtrl != null)
			{
				HeadInfo3D headInfo = sceneObjCtrl.gameObject.GetComponentInChildren<HeadInfo3D>(true);
				if (headInfo != null)
				{
					headInfo.SetKnifeActive(data.canBeAttack);
				}
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("hero guid:" + data.guid + "could not find ");
			}
		}

		/// <summary>
		/// Spawns a treasure object for a new guid and keeps it only when Show succeeds; a guid
		/// already present is logged and ignored.
		/// </summary>
		public void AddStillSceneObject(InputTreasureObjData data)
		{
			if (this.m_treasureObjects.ContainsKey(data.guid))
			{
				if (Debug.logger.logEnabled)
				{
					LogFact.Inst().LogError("m_treasureObjects:" + data.guid + "exist");
				}
				return;
			}
			UnityEngine.Object prefab = ResourceManager.Instance.LoadResourceBlock("Models/DragonTreasureViewObject");
			GameObject treasureObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			DragonTreasureViewObject treasure = treasureObj.GetComponent<DragonTreasureViewObject>();
			treasure.InitData(data, this.playerRoot);
			if (treasure.Show())
			{
				if (!this.m_treasureObjects.ContainsKey(data.guid))
				{
					this.m_treasureObjects.Add(data.guid, treasure);
				}
			}
			else if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogError("m_treasureObjects: " + data.guid + " creating failed");
			}
		}

		/// <summary>
		/// Unknown guids are ignored. A known one is hidden with argument 2 and dropped from the
		/// map.
		/// </summary>
		public void RemoveStillSceneObject(long guid)
		{
			if (this.m_treasureObjects.ContainsKey(guid))
			{
				this.m_treasureObjects[guid].Hide(2);
				this.m_treasureObjects.Remove(guid);
			}
		}

		public void HideBuffBuildingEffect(long guid)
		{
			if (this.m_treasureObjects.ContainsKey(guid))
			{
				this.m_treasureObjects[guid].HideBuffEffect();
			}
		}

		/// <summary>
		/// Only MMO scenes delay actor creation, and only for players that are neither the local
		/// player nor a hero whose logic type is HERO_FLAG. Example: another player's hero in MMO
		/// gives true; a monster, or any hero outside MMO, gives false.
		/// </summary>
		private bool IsDelayAddRemoteCharactor(Battle.Engine.EngineHero heroData)
		{
			if (SceneManager.Instance.sceneType == SceneType.MMO)
			{
				if (heroData.objType != ObjType.PLAYER)
				{
					return false;
				}
				if (heroData.player.playerID == NetManager.Instance.playerID || heroData.modelData.heroLogicType == (int)DictHeroLogicTypeEnum.HERO_FLAG)
				{
					return false;
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Runs when the load delay expires: the hero leaves the waiting map first, so a later
		/// unload for the guid goes to DeleteRemoteCharactor instead of trying to cancel.
		/// </summary>
		private void DelayAddRemoteCharactorCB(object obj)
		{
			Battle.Engine.EngineHero engineHero = obj as Battle.Engine.EngineHero;
			if (this.m_WaitAddEnginHero.ContainsKey(engineHero.guid))
			{
				this.m_WaitAddEnginHero.Remove(engineHero.guid);
			}
			this.AddRemoteCharactor(engineHero, true);
		}

		/// <summary>
		/// If the actor still has an unload waiting in the delay queue, that unload is cancelled
		/// and done at once, so the new load starts from an unloaded model.
		/// </summary>
		public void LoadViewModel(ViewActor actor)
		{
			if (actor == null)
			{
				return;
			}
			if (this.m_ActorModelUnLoadDelayProcess.IsContainObj(actor))
			{
				this.m_ActorModelUnLoadDelayProcess.RemoveDelayList(actor);
				actor.UnLoadViewModel();
			}
			actor.LoadViewModel();
		}

		/// <summary>
		/// Bookkeeping comes first: a loaded simple model lowers the simple-model count, any other
		/// loaded model is removed from the model manager's player list.
		/// </summary>
		public void UnLoadViewModel(ViewActor actor)
		{
			if (actor == null)
			{
				return;
			}
			if (actor.actorModel.IsLoadModelObj())
			{
				if (actor.IsSimpleModel)
				{
					actor.IsSimpleModel = false;
					this.m_ViewModelManager.ChangeLoadSimpleModelCount(false);
				}
				else
				{
					this.m_ViewModelManager.RemovePlayerByList(actor);
				}
			}
			// A model that finished loading is unloaded after the 0.3 delay, which gives
			// LoadViewModel a chance to cancel it; a model still loading is unloaded at once.
			if (actor.actorModel.IsLoadModelDone())
			{
				this.m_ActorModelUnLoadDelayProcess.delayTime = 0.3f;
				this.m_ActorModelUnLoadDelayProcess.ProcessCB = new Void_Object(this.DelayUnLoadViewModelCB);
				this.m_ActorModelUnLoadDelayProcess.AddDelayList(actor);
			}
			else
			{
				actor.UnLoadViewModel();
			}
		}

		private void DelayUnLoadViewModelCB(object obj)
		{
			ViewActor viewActor = obj as ViewActor;
			if (viewActor != null)
			{
				viewActor.UnLoadViewModel();
			}
		}

		/// <summary>
		/// Spawns the visual for one projectile, but only when its source actor exists, is allowed
		/// to load by model show, may release its current skill, and may show effects. Failing any
		/// check leaves no object behind.
		/// </summary>
		private void CreateProjector(InstProjectData projectData)
		{
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(projectData.sourceUid);
			if (sceneObjCtrl == null)
			{
				return;
			}
			if (!sceneObjCtrl.IsCanLoadByModelShow())
			{
				return;
			}
			if (!this.m_ViewSkillManager.IsCanReleaseSkill(sceneObjCtrl, sceneObjCtrl.skillId))
			{
				return;
			}
			if (!this.m_BattleEffectManager.IsCanShowEffect(sceneObjCtrl))
			{
				return;
			}
			string name = string.Format("project{0}", projectData.uid.ToString());
			GameObject target = new GameObject(name);
			target.transform.SetParent(this.particleAnchor.transform);
			SkillProjector skillProjector = null;
			DictHeroSkillReleaseProject.Model model = DictDataManager.Instance.dictHeroSkillReleaseProject.GetModel(projectData.projectId);
			// Projectile dictionary rows whose curve type is BEND get a CurveProjector, all others
			// a plain SkillProjector; both are stored as SkillProjector.
			if (model.ProjectCurveType != (int)ProjectCurveType.BEND)
			{
				skillProjector = target.AddComponent<SkillProjector>();
			}
			else
			{
				skillProjector = target.AddComponent<CurveProjector>();
			}
			if (skillProjector != null)
			{
				skillProjector.Init(projectData, model);
				if (!this.m_skillProjectors.ContainsKey(projectData.uid))
				{
					this.m_skillProjectors[projectData.uid] = skillProjector;
				}
			}
		}

		private void UnloadProjector(long projectId)
		{
			if (this.m_skillProjectors.ContainsKey(projectId))
			{
				this.m_skillProjectors[projectId].Destroy();
				this.m_skillProjectors.Remove(projectId);
			}
		}

		/// <summary>
		/// Shows a buff on targetActor and sends the buff event. When sourceActor is null the
		/// source checks are skipped, so buffs without a known source are always shown.
		/// </summary>
		private void CreateBuff(InstBuffData buffData, ViewActor sourceActor, ViewActor targetActor)
		{
			DictHeroSkillReleaseBuff.Model model = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffData.bufferId);
			// Forever buffs are recorded before the early returns, so the record is kept even when
			// the source's checks block the visual.
			if (model != null && model.buffType == 1 && !this.m_foreverBuffs.ContainsKey(buffData.uid))
			{
				this.m_foreverBuffs[buffData.uid] = buffData;
			}
			if (sourceActor != null)
			{
				if (!sourceActor.IsCanLoadByModelShow())
				{
					return;
				}
				if (!this.m_ViewSkillManager.IsCanReleaseSkill(sourceActor, sourceActor.skillId))
				{
					return;
				}
				if (!this.m_BattleEffectManager.IsCanShowEffect(sourceActor))
				{
					return;
				}
			}
			string name = string.Format("buff{0}_{1}", buffData.uid, buffData.bufferId);
			BuffBase buffBase = new GameObject(name).AddComponent<BuffBase>();
			buffBase.transform.SetParent(this.particleAnchor.transform);
			if (buffBase != null)
			{
				// Removes any buff with the same bufferId already on this target before Init, so a
				// target shows one visual per buffer id.
				this.UnloadTheSameBuffEffect(buffData, targetActor);
				buffBase.Init(targetActor, buffData);
				// Only buffs that produced a buffGameObject are tracked; the rest stay in the
				// scene under particleAnchor without an entry in m_buffs.
				if (buffBase.buffGameObject != null && !this.m_buffs.ContainsKey(buffData.uid))
				{
					this.m_buffs[buffData.uid] = buffBase;
				}
			}
			this.SetBuffWordsTips(buffData, targetActor);
			// Any positive layer count makes the target's UI call SetBufferLaryer with 0.
			if (buffData.bufferLayerNum > 0)
			{
				targetActor.actorUI.SetBufferLaryer(0);
			}
			SceneEventManager.SendEvent(new Battle_LogicToScene_Buff());
		}

		/// <summary>
		/// Matches are gathered first and unloaded afterwards because UnloadBuff removes entries
		/// from m_buffs, and changing a Dictionary while it is being enumerated throws.
		/// </summary>
		private void UnloadTheSameBuffEffect(InstBuffData buffData, ViewActor targetActor)
		{
			List<BuffBase> matches = new List<BuffBase>();
			foreach (BuffBase buff in this.m_buffs.Values)
			{
				if (buff.m_actorCtrl == targetActor && buff.m_buffData.bufferId == buffData.bufferId)
				{
					matches.Add(buff);
				}
			}
			foreach (BuffBase match in matches)
			{
				this.UnloadBuff(match.m_buffData.uid);
			}
			matches.Clear();
		}

		/// <summary>
		/// Sends a word tip only when the buff's dictionary row has a non-empty worldName, which is
		/// passed as the sprite name.
		/// </summary>
		private void SetBuffWordsTips(InstBuffData buffData, ViewActor targetActor)
		{
			DictHeroSkillReleaseBuff.Model model = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffData.bufferId);
			if (model == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(model.worldName))
			{
				WordsTips wordsTips = new WordsTips();
				wordsTips.sourceactor = this.GetSceneObjCtrl(buffData.sourceUid);
				wordsTips.actor = targetActor;
				wordsTips.wordsType = wordsType.READ_TABLE;
				wordsTips.wordsSprName = model.worldName;
				SceneEventManager.SendEvent(wordsTips);
			}
		}

		/// <summary>
		/// For a tracked buff, hides the buffer-layer display on the target's head bar when its UI
		/// is a PlayerUI, destroys the visual and sends the removal event. The forever-buff record
		/// is dropped whether or not a visual existed.
		/// </summary>
		public void UnloadBuff(long buffId)
		{
			if (this.m_buffs.ContainsKey(buffId))
			{
				PlayerUI playerUI = this.m_buffs[buffId].m_actorCtrl.actorUI as PlayerUI;
				if (playerUI != null && playerUI.headInfoBar != null)
				{
					playerUI.headInfoBar.BufferLayerShowOrHide(false);
				}
				this.m_buffs[buffId].Destroy();
				this.m_buffs.Remove(buffId);
				Battle_LogicToScene_BuffRemove battle_LogicToScene_BuffRemove = new Battle_LogicToScene_BuffRemove();
				battle_LogicToScene_BuffRemove.buffId = buffId;
				SceneEventManager.SendEvent(battle_LogicToScene_BuffRemove);
			}
			if (this.m_foreverBuffs.ContainsKey(buffId))
			{
				this.m_foreverBuffs.Remove(buffId);
			}
		}

		/// <summary>
		/// Only cloaking, scale, stun and frozen factors change the actor; any other factor id is
		/// ignored. UnExprotBuffFacor mirrors the same four.
		/// </summary>
		private void ExprotBuffFacor(BuffFacor buffFacor, ViewActor ctrl)
		{
			switch ((BufferInfluenceType)buffFacor.factorId)
			{
			case BufferInfluenceType.CLOAKING:
				ctrl.OnLoadBuffFacorCloaking();
				return;
			case BufferInfluenceType.CHARACTOR_SCALE:
				ctrl.OnLoadBuffFacorScale();
				return;

			case BufferInfluenceType.STUN:
				ctrl.OnLoadBuffFacorStun();
				return;

			case BufferInfluenceType.FROZEN:
				ctrl.OnLoadBuffFacorFrozen();
				return;
			}
		}

		private void UnExprotBuffFacor(BuffFacor buffFacor, ViewActor ctrl)
		{
			switch ((BufferInfluenceType)buffFacor.factorId)
			{
			case BufferInfluenceType.CLOAKING:
				ctrl.OnUnLoadBuffFacorCloaking();
				return;
			case BufferInfluenceType.CHARACTOR_SCALE:
				ctrl.OnUnLoadBuffFacorScale();
				return;

			case BufferInfluenceType.STUN:
				ctrl.OnUnLoadBuffFacorStun();
				return;

			case BufferInfluenceType.FROZEN:
				ctrl.OnUnLoadBuffFacorFrozen();
				return;
			}
		}

		/// <summary>
		/// Starts as an HP tip carrying hpDelta and source actor; special types may replace the tip
		/// type. Example: Crit becomes CRIT, Miss becomes DODGE, and Suck keeps HP.
		/// </summary>
		private void ExprotChangeHpStateTips(HpExportEventData hpExportData, ViewActor ctrl)
		{
			WordsTips wordsTips = new WordsTips();
			wordsTips.sourceactor = this.GetSceneObjCtrl(hpExportData.sourceHeroGUID);
			wordsTips.actor = ctrl;
			wordsTips.wordsType = wordsType.HP;
			wordsTips.numVal = hpExportData.hpDelta;
			switch (hpExportData.infType)
			{
			case HpInfSpecialType.Crit:
				wordsTips.wordsType = wordsType.CRIT;
				break;
			case HpInfSpecialType.Parry:
				wordsTips.wordsType = wordsType.PARRY;
				break;
			case HpInfSpecialType.Immune:
				wordsTips.wordsType = wordsType.IMMUNE;
				break;
			case HpInfSpecialType.Miss:
				wordsTips.wordsType = wordsType.DODGE;
				break;
			case HpInfSpecialType.Suck:
			case HpInfSpecialType.BE_SUCK:
				break;
			case HpInfSpecialType.Shield:
				wordsTips.wordsType = wordsType.ASSIMILATE;
				break;
			case HpInfSpecialType.Counterstrike:
				wordsTips.wordsType = wordsType.REBOUND;
				break;
			case HpInfSpecialType.INVINCIBLE:
				break;
			case HpInfSpecialType.IGONORE:
				wordsTips.wordsType = wordsType.INVINCIBLE;
				break;
			case HpInfSpecialType.IsPhysicsImmunity:
				wordsTips.wordsType = wordsType.PHYSICS_IMMUNE;
				break;
			case HpInfSpecialType.IsMagicImmunity:
				wordsTips.wordsType = wordsType.MAGIC_IMMUNE;
				break;
			case HpInfSpecialType.ShieldWeapon:
				break;
			case HpInfSpecialType.BUFF_SUCK:
				wordsTips.wordsType = wordsType.BLOOD_SUCK;
				break;
			case HpInfSpecialType.BUFF_BE_SUCK:
				break;
			// HPRECOVER clears the tip, so healing of that kind shows no text at all.
			case HpInfSpecialType.HPRECOVER:
				wordsTips = null;
				break;
			}
			if (wordsTips != null)
			{
				SceneEventManager.SendEvent(wordsTips);
			}
		}

		/// <summary>
		/// Applies one logic result per cast in a fixed order: stop frame, movement and hit
		/// reactions, projectiles, combo UI, HP, MP and anger tips, buffs, buff factors, summons,
		/// shields and deaths. Summons and removals happen before the shield and death loops, so
		/// those loops see the updated actor set.
		/// </summary>
		public void OnSkillExport(SceneEvent_Battle_LogicToScene_SkillExport curSceneEvent)
		{
			if (curSceneEvent == null)
			{
				return;
			}
			List<BattleOneCastEventData> battleOneCastDatas = curSceneEvent.battleOneCastDatas;
			for (int i = 0; i < battleOneCastDatas.Count; i++)
			{
				BattleOneCastEventData battleOneCastEventData = battleOneCastDatas[i];
				DictHeroSkillRelease.Model model = DictDataManager.Instance.dictHeroSkillRelease.GetModel(battleOneCastEventData.releaseId);
				// Stop frame is armed only for casts with a positive combo count whose skill is
				// not a TerminateSkill, and only when the release row allows it; see SetStopFrame.
				if (model != null && battleOneCastEventData.comboNum > 0)
				{
					DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(battleOneCastEventData.skillId);
					if (skillModel != null && skillModel.kind != (int)SkillKindEnum.TerminateSkill)
					{
						this.SetStopFrame(model);
					}
				}
				// Movement exports only attach the cast data to each target; the movement itself
				// is not started here.
				for (int j = 0; j < battleOneCastEventData.Exports.mvbds.Count; j++)
				{
					MoveEventData moveEventData = battleOneCastEventData.Exports.mvbds[j];
					ViewActor target = this.GetSceneObjCtrl(moveEventData.targetHeroGUID);
					if (target != null)
					{
						target.battleOnCastData = battleOneCastEventData;
					}
				}
				// Each hit target first gets the cast and attack-state data and loses its warning
				// effect, then speState picks the reaction. A speState not listed, such as 3,
				// switches no state, but the hit effect below still plays when release row and
				// source exist.
				for (int k = 0; k < battleOneCastEventData.Exports.speEventDatas.Count; k++)
				{
					FloatBreakEventData floatBreakEventData = battleOneCastEventData.Exports.speEventDatas[k];
					ViewActor target = this.GetSceneObjCtrl(floatBreakEventData.targetHeroGUID);
					ViewActor source = this.GetSceneObjCtrl(floatBreakEventData.sourceHeroGUID);
					if (target != null)
					{
						target.battleOnCastData = battleOneCastEventData;
						target.attackStateEventData = floatBreakEventData;
						target.earlyEffect.UnloadEarlyEffect(string.Empty);
					}
					if (floatBreakEventData.speState == 0 && target != null)
					{
						target.OnSwitchNoneControllerHit();
					}
					if (floatBreakEventData.speState == 1 && target != null)
					{
						target.OnSwitchHit();
					}
					if (floatBreakEventData.speState == 4 && target != null)
					{
						target.OnSwitchFloat();
					}
					if (floatBreakEventData.speState == 2 && target != null)
					{
						target.OnSwitchHitFly();
					}
					if (floatBreakEventData.speState == 5 && target != null)
					{
						target.OnSwitchBigFloat();
					}
					if (floatBreakEventData.speState == 6 && target != null)
					{
						target.OnSwitchHitDown();
					}
					if (floatBreakEventData.speState == 7 || floatBreakEventData.speState == 8)
					{
						if (target != null)
						{
							target.OnSwitchDown();
						}
					}
					if (model != null && source != null)
					{
						this.m_ViewSkillManager.OnHitEffect(model, target, source);
					}
				}
				for (int l = 0; l < battleOneCastEventData.Exports.loadProjects.Count; l++)
				{
					InstProjectData projectData = battleOneCastEventData.Exports.loadProjects[l];
					this.CreateProjector(projectData);
				}
				for (int m = 0; m < battleOneCastEventData.Exports.unloadProjects.Count; m++)
				{
					long projectId = battleOneCastEventData.Exports.unloadProjects[m];
					this.UnloadProjector(projectId);
				}
				// PlayerObjCtrl is dereferenced whenever comboNum is positive, so a main player
				// actor must exist then. The combo UI event is sent only for the local player's
				// combos.
				if (battleOneCastEventData.comboNum > 0 && battleOneCastEventData.comboPlayerId == this.PlayerObjCtrl.instHeroData.player.playerID)
				{
					SceneEventManager.SendEvent(new SceneEvt_UI_Combo(battleOneCastEventData.comboNum));
				}
				// HP is applied to the actor before its tip is sent and before its onHpChanged
				// callback runs, so listeners read the updated value.
				for (int n = 0; n < battleOneCastEventData.Exports.hps.Count; n++)
				{
					HpExportEventData hpExportEventData = battleOneCastEventData.Exports.hps[n];
					ViewActor target = this.GetSceneObjCtrl(hpExportEventData.targetHeroGUID);
					if (target != null)
					{
						target.SetHp(hpExportEventData.hpDelta);
						this.ExprotChangeHpStateTips(hpExportEventData, target);
						if (target.onHpChanged != null)
						{
							target.onHpChanged();
						}
					}
				}
				// MP and anger tips are shown only for gains; zero or negative deltas produce no
				// text.
				for (int j = 0; j < battleOneCastEventData.Exports.mps.Count; j++)
				{
					MpExportEventData mpExportEventData = battleOneCastEventData.Exports.mps[j];
					ViewActor target = this.GetSceneObjCtrl(mpExportEventData.targetHeroGUID);
					if (target != null && mpExportEventData.mpDelta > 0)
					{
						WordsTips wordsTips = new WordsTips();
						ViewActor source = this.GetSceneObjCtrl(mpExportEventData.sourceHeroGUID);
						wordsTips.sourceactor = source;
						wordsTips.actor = target;
						wordsTips.wordsType = wordsType.MP;
						wordsTips.numVal = mpExportEventData.mpDelta;
						SceneEventManager.SendEvent(wordsTips);
					}
				}
				for (int j = 0; j < battleOneCastEventData.Exports.angers.Count; j++)
				{
					AngerExportEventData angerExportEventData = battleOneCastEventData.Exports.angers[j];
					ViewActor target = this.GetSceneObjCtrl(angerExportEventData.targetHeroGUID);
					if (target != null && angerExportEventData.angerDelta > 0)
					{
						WordsTips wordsTips = new WordsTips();
						wordsTips.actor = target;
						wordsTips.wordsType = wordsType.ANGER;
						wordsTips.numVal = angerExportEventData.angerDelta;
						SceneEventManager.SendEvent(wordsTips);
					}
				}
				// Buffs are created only when the target actor exists; a missing source is passed
				// as null, which CreateBuff treats as always visible.
				for (int j = 0; j < battleOneCastEventData.Exports.loadBuffs.Count; j++)
				{
					InstBuffData instBuffData = battleOneCastEventData.Exports.loadBuffs[j];
					ViewActor target = this.GetSceneObjCtrl(instBuffData.targetUid);
					ViewActor source = this.GetSceneObjCtrl(instBuffData.sourceUid);
					if (target != null)
					{
						this.CreateBuff(instBuffData, source, target);
					}
				}
				for (int j = 0; j < battleOneCastEventData.Exports.unloadBuffs.Count; j++)
				{
					long buffId = battleOneCastEventData.Exports.unloadBuffs[j];
					this.UnloadBuff(buffId);
				}
				for (int j = 0; j < battleOneCastEventData.Exports.buffFactor.Count; j++)
				{
					BuffFacor buffFacor = battleOneCastEventData.Exports.buffFactor[j];
					ViewActor target = this.GetSceneObjCtrl(buffFacor.targetHeroGUID);
					if (target != null)
					{
						this.ExprotBuffFacor(buffFacor, target);
					}
				}
				for (int j = 0; j < battleOneCastEventData.Exports.unBuffFactor.Count; j++)
				{
					BuffFacor buffFacor = battleOneCastEventData.Exports.unBuffFactor[j];
					ViewActor target = this.GetSceneObjCtrl(buffFacor.targetHeroGUID);
					if (target != null)
					{
						this.UnExprotBuffFacor(buffFacor, target);
					}
				}
				// Summoned heroes go straight through AddRemoteCharactor and are shown; the MMO
				// delay in OnPlayerChange does not apply here.
				for (int j = 0; j < battleOneCastEventData.Exports.summonHeros.Count; j++)
				{
					Battle.Engine.EngineHero engineHero = battleOneCastEventData.Exports.summonHeros[j];
					this.AddRemoteCharactor(engineHero, true);
				}
				for (int j = 0; j < battleOneCastEventData.Exports.unSummonHeroGUIDs.Count; j++)
				{
					long guid = battleOneCastEventData.Exports.unSummonHeroGUIDs[j];
					this.DeleteRemoteCharactor(guid);
				}
				// The shield-break and guard loops skip guids that have no actor from
				// GetSceneObjCtrl.
				for (int j = 0; j < battleOneCastEventData.Exports.shieldWeaponBreakHeroGUIDs.Count; j++)
				{
					long guid = battleOneCastEventData.Exports.shieldWeaponBreakHeroGUIDs[j];
					ViewActor target = this.GetSceneObjCtrl(guid);
					if (target == null)
					{
						continue;
					}
					ViewActor.PlayAnimOnIdle playAnimOnIdle = default(ViewActor.PlayAnimOnIdle);
					playAnimOnIdle.aniName = "break";
					playAnimOnIdle.wrapMode = ViewActor.PlayAnimOnIdle.WrapMode.Once;
					target.playAnimOnIdle = playAnimOnIdle;
					target.OnSwitchPlayAni();
				}
				for (int j = 0; j < battleOneCastEventData.Exports.shieldGuardHeroGUIDS.Count; j++)
				{
					long guid = battleOneCastEventData.Exports.shieldGuardHeroGUIDS[j];
					ViewActor target = this.GetSceneObjCtrl(guid);
					if (target != null)
					{
						target.OnSwitchGuard();
					}
				}
				// Dead actors keep this cast's data, so their death handling can read what killed
				// them.
				for (int j = 0; j < battleOneCastEventData.Exports.deadHeroGUIDS.Count; j++)
				{
					long guid = battleOneCastEventData.Exports.deadHeroGUIDS[j];
					ViewActor target = this.GetSceneObjCtrl(guid);
					if (target != null)
					{
						target.battleOnCastData = battleOneCastEventData;
						target.OnSwitchDead();
					}
				}
				if (battleOneCastEventData.Exports.deadHeroGUIDS.Count > 0 && this.onHeroDead != null)
				{
					this.onHeroDead(battleOneCastEventData.Exports.deadHeroGUIDS);
				}
				// Invincible deaths set IsInvicibleDead before the dead switch, so the actor's
				// dead state sees the flag; these guids do not reach onHeroDead.
				for (int j = 0; j < battleOneCastEventData.Exports.invicibleDeadHeroGUIDS.Count; j++)
				{
					long guid = battleOneCastEventData.Exports.invicibleDeadHeroGUIDS[j];
					ViewActor target = this.GetSceneObjCtrl(guid);
					if (target != null)
					{
						target.IsInvicibleDead = true;
						target.OnSwitchDead();
					}
				}
			}
		}

		/// <summary>
		/// Applies a server battle result in MMO mode. Every guid in it names a player, so each is
		/// mapped through the battle engine to that player's first hero before an actor is looked
		/// up; players without heroes or actors are skipped, as is each null list.
		/// </summary>
		public void OnMMOBattleSkillExport(PB.BattleOneCastData data)
		{
			if (data == null)
			{
				LogFact.Inst().LogError("viewmanager.OnMMOBattleSkillExport 野外输出 参数错误！");
				return;
			}
			DictHeroSkillRelease.Model model = DictDataManager.Instance.dictHeroSkillRelease.GetModel(data.releaseId);
			// Unlike OnSkillExport, there is no stop frame, combo, projectile, summon or shield
			// handling on this path.
			if (data.attributeDataExports != null)
			{
				if (data.attributeDataExports.hpDatas != null)
				{
					for (int i = 0; i < data.attributeDataExports.hpDatas.Count; i++)
					{
						PB.HpExportData hpExportData = data.attributeDataExports.hpDatas[i];
						if (hpExportData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(hpExportData.targetGUID);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									// When the hit player's first hero is the main hero in an MMO
									// battle, a be-attacked event is sent even if that hero's
									// actor cannot be found.
									if (targetPlayer.heros[0].guid == this.MainHeroGUID && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
									{
										SceneEventManager.SendEvent(new SceneEvent(SceneEvent.Type.SEvt_MMO_MainRole_Be_Attack));
									}
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										ViewActor sourceActor = null;
										Battle.Engine.EnginePlayer sourcePlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(hpExportData.sourceGUID);
										if (sourcePlayer != null && sourcePlayer.heros.Count > 0)
										{
											sourceActor = this.GetSceneObjCtrl(sourcePlayer.heros[0].guid);
										}
										target.SetHp(hpExportData.hpDelta);
										// The PB record is wrapped into an HpExportEventData so
										// the same tip mapping as local casts applies; the source
										// actor may be null.
										HpExportEventData ectd = new HpExportEventData(hpExportData, target, sourceActor);
										this.ExprotChangeHpStateTips(ectd, target);
									}
								}
							}
						}
					}
				}
				if (data.attributeDataExports.mpDatas != null)
				{
					for (int j = 0; j < data.attributeDataExports.mpDatas.Count; j++)
					{
						PB.MpExportData mpExportData = data.attributeDataExports.mpDatas[j];
						if (mpExportData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(mpExportData.targetGUID);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										// MP tips are shown only for gains that are not of type
										// MpRecover.
										if (mpExportData.mpDelta > 0 && mpExportData.infType != PB.InfSpecialType.MpRecover)
										{
											WordsTips wordsTips = new WordsTips();
											wordsTips.actor = target;
											wordsTips.wordsType = wordsType.MP;
											wordsTips.numVal = mpExportData.mpDelta;
											SceneEventManager.SendEvent(wordsTips);
										}
									}
								}
							}
						}
					}
				}
				if (data.attributeDataExports.angerDatas != null)
				{
					for (int k = 0; k < data.attributeDataExports.angerDatas.Count; k++)
					{
						PB.AngerExportData angerExportData = data.attributeDataExports.angerDatas[k];
						if (angerExportData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(angerExportData.targetGUID);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										if (angerExportData.angerDelta > 0)
										{
											WordsTips wordsTips = new WordsTips();
											wordsTips.actor = target;
											wordsTips.wordsType = wordsType.ANGER;
											wordsTips.numVal = angerExportData.angerDelta;
											SceneEventManager.SendEvent(wordsTips);
										}
									}
								}
							}
						}
					}
				}
				if (data.attributeDataExports.floatBreakDatas != null)
				{
					for (int l = 0; l < data.attributeDataExports.floatBreakDatas.Count; l++)
					{
						PB.FloatBreakData floatBreakData = data.attributeDataExports.floatBreakDatas[l];
						if (floatBreakData != null)
						{
							Battle.Engine.EnginePlayer sourcePlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(floatBreakData.sourceGUID);
							if (sourcePlayer != null)
							{
								if (sourcePlayer.heros.Count >= 1)
								{
									Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(floatBreakData.targetGUID);
									if (targetPlayer != null)
									{
										if (targetPlayer.heros.Count >= 1)
										{
											ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
											ViewActor source = this.GetSceneObjCtrl(sourcePlayer.heros[0].guid);
											if (!(target == null))
											{
												// Hits on an actor that is currently ATTACKING are
												// skipped entirely, so attacks are not interrupted
												// by remote hit reactions.
												if (target.actorAI.GetCurrentStateType() != ActorState.ATTACKING)
												{
													FloatBreakEventData floatBreakEventData = new FloatBreakEventData(floatBreakData);
													target.battleOnCastData = new BattleOneCastEventData(data);
													target.attackStateEventData = floatBreakEventData;
													// For the NONE state, a local player that is idle
													// after the switch also plays a hit animation once,
													// "hit_1" unless the data names another, and only if
													// that animation is not already playing.
													if (floatBreakData.speState == PB.SpeState.NONE && target != null)
													{
														target.OnSwitchNoneControllerHit();
														if (target.isLocalPlayer && target.actorAI.GetCurrentStateType() == ActorState.IDLE)
														{
															string hitAniName = "hit_1";
															if (!string.IsNullOrEmpty(floatBreakEventData.hitAniRes))
															{
																hitAniName = floatBreakEventData.hitAniRes;
															}
															if (!target.actorModel.IsPlaying(hitAniName))
															{
																target.actorModel.Play(hitAniName, WrapMode.Once, true, 0f);
															}
														}
													}
													if (floatBreakData.speState == PB.SpeState.NORMAL && target != null)
													{
														target.OnSwitchHit();
													}
													if (floatBreakEventData.speState == 4 && target != null)
													{
														target.OnSwitchFloat();
													}
													if (floatBreakEventData.speState == 2 && target != null)
													{
														target.OnSwitchHitFly();
													}
													if (floatBreakEventData.speState == 5 && target != null)
													{
														target.OnSwitchBigFloat();
													}
													if (floatBreakEventData.speState == 6 && target != null)
													{
														target.OnSwitchHitDown();
													}
													if (floatBreakEventData.speState == 7 || floatBreakEventData.speState == 8)
													{
														if (target != null)
														{
															target.OnSwitchDown();
														}
													}
													if (model != null && source != null)
													{
														this.m_ViewSkillManager.OnHitEffect(model, target, source);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Unlike local casts, a buff here is created only when the source player has a
				// hero with an actor; buffs without a resolvable source are not shown.
				if (data.attributeDataExports.loadBuffDatas != null)
				{
					for (int m = 0; m < data.attributeDataExports.loadBuffDatas.Count; m++)
					{
						PB.BuffData buffData = data.attributeDataExports.loadBuffDatas[m];
						if (buffData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(buffData.targetUid);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									InstBuffData instBuffData = new InstBuffData(buffData);
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										Battle.Engine.EnginePlayer sourcePlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(buffData.sourceUid);
										if (sourcePlayer != null)
										{
											ViewActor sourceActor = null;
											if (sourcePlayer.heros != null && sourcePlayer.heros.Count > 0)
											{
												sourceActor = this.GetSceneObjCtrl(sourcePlayer.heros[0].guid);
											}
											if (sourceActor != null)
											{
												this.CreateBuff(instBuffData, sourceActor, target);
											}
										}
									}
								}
							}
						}
					}
				}
				if (data.attributeDataExports.unBuffDataIds != null)
				{
					for (int n = 0; n < data.attributeDataExports.unBuffDataIds.Count; n++)
					{
						long buffId = data.attributeDataExports.unBuffDataIds[n];
						this.UnloadBuff(buffId);
					}
				}
				if (data.attributeDataExports.loadBuffFacors != null)
				{
					for (int i = 0; i < data.attributeDataExports.loadBuffFacors.Count; i++)
					{
						PB.BuffFacorData buffFacorData = data.attributeDataExports.loadBuffFacors[i];
						if (buffFacorData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(buffFacorData.targetGUID);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										BuffFacor buffFacor = new BuffFacor(buffFacorData);
										this.ExprotBuffFacor(buffFacor, target);
									}
								}
							}
						}
					}
				}
				if (data.attributeDataExports.unBuffFacors != null)
				{
					for (int i = 0; i < data.attributeDataExports.unBuffFacors.Count; i++)
					{
						PB.BuffFacorData buffFacorData = data.attributeDataExports.unBuffFacors[i];
						if (buffFacorData != null)
						{
							Battle.Engine.EnginePlayer targetPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(buffFacorData.targetGUID);
							if (targetPlayer != null)
							{
								if (targetPlayer.heros.Count >= 1)
								{
									ViewActor target = this.GetSceneObjCtrl(targetPlayer.heros[0].guid);
									if (!(target == null))
									{
										BuffFacor buffFacor = new BuffFacor(buffFacorData);
										this.UnExprotBuffFacor(buffFacor, target);
									}
								}
							}
						}
					}
				}
				// Deaths use the player's mainHero instead of heros[0]. A fake death marks the
				// actor invincible-dead; a real one stores the death data read by GetEnemyName and
				// notifies the battle-mode handler.
				if (data.attributeDataExports.deads != null)
				{
					for (int i = 0; i < data.attributeDataExports.deads.Count; i++)
					{
						PB.DeadExportData deadExportData = data.attributeDataExports.deads[i];
						if (deadExportData != null)
						{
							Battle.Engine.EnginePlayer deadPlayer = this.sceneManager.m_battleEngine.GetPlayerByGuid(deadExportData.deadGUID);
							if (deadPlayer != null)
							{
								if (deadPlayer.mainHero != null)
								{
									ViewActor target = this.GetSceneObjCtrl(deadPlayer.mainHero.guid);
									if (!(target == null))
									{
										if (deadExportData.fakeDead)
										{
											target.IsInvicibleDead = true;
											target.OnSwitchDead();
										}
										else
										{
											target.deadExportData = new DeadExportData(deadExportData);
											target.OnSwitchDead();
											this.viewBattleTypeInterface.OnDead(target);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles only buff loads and unloads from remote attribute results; an entry with both
		/// lists null is skipped, and a load whose target has no actor is ignored.
		/// </summary>
		public void OnMMOLocalExport(SceneEvent msg)
		{
			SceneEvent_Battle_RemoteLogicToScene_SkillExport sceneEvent_Battle_RemoteLogicToScene_SkillExport = msg as SceneEvent_Battle_RemoteLogicToScene_SkillExport;
			for (int i = 0; i < sceneEvent_Battle_RemoteLogicToScene_SkillExport.battleOneCastDatas.Count; i++)
			{
				RemoteAttributeEventData remoteAttributeEventData = sceneEvent_Battle_RemoteLogicToScene_SkillExport.battleOneCastDatas[i];
				if (remoteAttributeEventData.loadBuffs != null || remoteAttributeEventData.unloadBuffs != null)
				{
					for (int j = 0; remoteAttributeEventData.loadBuffs != null && j < remoteAttributeEventData.loadBuffs.Count; j++)
					{
						InstBuffData instBuffData = remoteAttributeEventData.loadBuffs[j];
						ViewActor target = this.GetSceneObjCtrl(instBuffData.targetUid);
						ViewActor source = this.GetSceneObjCtrl(instBuffData.sourceUid);
						if (target != null)
						{
							this.CreateBuff(instBuffData, source, target);
						}
					}
					for (int k = 0; remoteAttributeEventData.unloadBuffs != null && k < remoteAttributeEventData.unloadBuffs.Count; k++)
					{
						long buffId = remoteAttributeEventData.unloadBuffs[k];
						this.UnloadBuff(buffId);
					}
				}
			}
		}

		/// <summary>
		/// Actors revived before this runs are not hidden, because of the IsDead check. The queue
		/// is cleared every call whether or not anything was hidden.
		/// </summary>
		public void CheckClearCharactorDie()
		{
			for (int i = 0; i < this.m_deadActorList.Count; i++)
			{
				ViewActor viewActor = this.m_deadActorList[i];
				if (viewActor != null && viewActor.IsDead)
				{
					viewActor.Hide();
				}
			}
			this.m_deadActorList.Clear();
		}

		/// <summary>
		/// Queues the actor for hiding on the next CheckClearCharactorDie; null is ignored and
		/// duplicates are allowed.
		/// </summary>
		public void HandleCharactorDie(ViewActor objCtrl)
		{
			if (objCtrl != null)
			{
				this.m_deadActorList.Add(objCtrl);
			}
		}

		/// <summary>
		/// Returns the resource url of the animation row, or an empty string when the id has no
		/// row.
		/// </summary>
		public string GetEffectName(int effectId)
		{
			string result = string.Empty;
			DictAnimationResource.Model model = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
			if (model != null)
			{
				result = model.url;
			}
			return result;
		}

		/// <summary>
		/// Returns the killer's display name for the local player's main hero, or an empty string
		/// when that hero has no death data or the killer cannot be resolved. A player killer gives
		/// the player name, a monster or NPC killer gives the hero model's name.
		/// </summary>
		public string GetEnemyName()
		{
			string result = string.Empty;
			Battle.Engine.EnginePlayer mainPlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(NetManager.Instance.playerID);
			ViewActor mainActor = null;
			if (mainPlayer != null)
			{
				mainActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(mainPlayer.mainHero.guid);
			}
			if (null != mainActor && mainActor.deadExportData != null)
			{
				Battle.Engine.EnginePlayer killerPlayer = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(mainActor.deadExportData.sourceHeroGUID);
				if (killerPlayer != null)
				{
					ViewActor killerActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(killerPlayer.mainHero.guid);
					if (killerActor == null)
					{
						return result;
					}
					else if (killerActor != null && killerActor.isPlayer)
					{
						result = killerPlayer.playerName;
					}
					else if (killerActor.instHeroData != null && (killerActor.instHeroData.objType == ObjType.MONSTER || killerActor.instHeroData.objType == ObjType.NPC))
					{
						result = killerPlayer.mainHero.modelData.name;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the row's bone type as a hang point, or UNKOWN when the id has no row.
		/// </summary>
		public HangPointType GetEffectBonePos(int effectId)
		{
			HangPointType result = HangPointType.UNKOWN;
			DictAnimationResource.Model model = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
			if (model != null)
			{
				result = (HangPointType)model.boneType;
			}
			return result;
		}

		/// <summary>
		/// Takes the effect from the object pool by path "Effect/" plus name and returns null when
		/// none is available. With a parent transform it sits at the parent's origin; without one
		/// it goes under noneMountObjAnchor.
		/// </summary>
		public GameObject AddHitEffect(string name, Transform transform, ViewActor viewActor = null, BattleOneCastEventData castData = null)
		{
			string effectPath = string.Empty;
			effectPath = "Effect/" + name;
			GameObject effectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(effectPath, true);
			if (effectObj == null)
			{
				return null;
			}
			if (transform != null)
			{
				effectObj.transform.parent = transform;
			}
			else
			{
				effectObj.transform.parent = this.noneMountObjAnchor.transform;
			}
			effectObj.transform.localPosition = Vector3.zero;
			effectObj.transform.localRotation = Quaternion.identity;
			// For unparented effects the actor's position is used first, and castData's position
			// and forward then override it when present.
			if (transform == null)
			{
				if (viewActor != null)
				{
					effectObj.transform.localPosition = viewActor.LocalPosition;
				}
				if (castData != null)
				{
					effectObj.transform.forward = castData.effectForward;
					effectObj.transform.localPosition = castData.effectPos;
				}
			}
			effectObj.transform.localScale = Vector3.one;
			// Turning the object off and on again makes it run its enable logic anew, so a pooled
			// effect restarts from the beginning.
			effectObj.SetActive(false);
			effectObj.SetActive(true);
			return effectObj;
		}

		/// <summary>
		/// Arms a stop frame only when none is pending or running and the row's stopFrameType is 1,
		/// so a hit during a freeze does not extend it. Real time is used because the freeze sets
		/// the time scale to 0.
		/// </summary>
		private void SetStopFrame(DictHeroSkillRelease.Model dictModel)
		{
			if (!this.m_delayTime && !this.m_isTime && dictModel.stopFrameType == 1)
			{
				this.m_stopFrameDelayTime = (float)dictModel.stopFrameDelay;
				this.m_stropFrameTime = (float)dictModel.stopFrameTime;
				this.m_delayTime = true;
				this.m_delayCurTime = Time.realtimeSinceStartup;
			}
		}

		/// <summary>
		/// Example: armed at real time 10.00 with delay 0.05 and duration 0.1, the first call after
		/// 10.05 freezes time and stores that moment, and the first call more than 0.1 after it
		/// restores the time scale.
		/// </summary>
		private void UpdateStopFrame()
		{
			if (this.m_delayTime)
			{
				// On freezing, enemy hit effects and camera shake are switched so that the zero
				// time scale does not affect them; shake follows time scale again on resume.
				if (Time.realtimeSinceStartup - this.m_delayCurTime > this.m_stopFrameDelayTime)
				{
					this.sceneManager.SetTimeScale(0f);
					this.HitEffectIsTimeScaleInfluenced();
					CysaVel.SceneCameraMgr.Instance.CameraShakeIsTimeScaleInfluenced(false);
					this.m_delayTime = false;
					this.m_isTime = true;
					this.m_curTime = Time.realtimeSinceStartup;
				}
			}
			if (this.m_isTime)
			{
				if (Time.realtimeSinceStartup - this.m_curTime > this.m_stropFrameTime)
				{
					this.sceneManager.ResumeTimeScale();
					CysaVel.SceneCameraMgr.Instance.CameraShakeIsTimeScaleInfluenced(true);
					this.m_isTime = false;
				}
			}
		}

		private void HitEffectIsTimeScaleInfluenced()
		{
			using (Dictionary<long, ViewActor>.ValueCollection.Enumerator enumerator = this.m_enemys.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ViewActor enemy = enumerator.Current;
					enemy.ActorHitEffectIsTimeScaleInfluenced();
				}
			}
		}

		/// <summary>
		/// Turns off the sign of the previous target and lights the new one; an unknown guid leaves
		/// no target selected.
		/// </summary>
		public void OnChangeMainTarget(object msg)
		{
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl((msg as SceneEvent_LogicToScene_MainHeroTargetChange).heroGUID);
			if (this.attackEnemyActor != null)
			{
				this.attackEnemyActor.actorSgin.SetSignActive(false);
			}
			this.attackEnemyActor = sceneObjCtrl;
			if (this.attackEnemyActor != null)
			{
				this.attackEnemyActor.actorSgin.SetSignActive(true);
			}
		}

		/// <summary>
		/// Records that a level-up happened and lets the effect manager decide whether to play its
		/// effect.
		/// </summary>
		private void OnPlayerLevel(SceneEvent aEvt)
		{
			this.isHaveUpLevelEvt = true;
			this.m_BattleEffectManager.CheckActorUpLevelEffect();
		}

		/// <summary>
		/// Ends the skill for a known hero through SkillEndOrInterrupt; unknown guids are ignored.
		/// </summary>
		public void OnEndSkill(object msg)
		{
			SceneEvent_Battle_LogicToScene_EndSkill sceneEvent_Battle_LogicToScene_EndSkill = msg as SceneEvent_Battle_LogicToScene_EndSkill;
			if (sceneEvent_Battle_LogicToScene_EndSkill == null)
			{
				return;
			}
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(sceneEvent_Battle_LogicToScene_EndSkill.heroGUID);
			if (sceneObjCtrl != null)
			{
				this.SkillEndOrInterrupt(sceneObjCtrl, sceneEvent_Battle_LogicToScene_EndSkill.skillId);
			}
		}

		public void OnExchangeMainHero(object msg)
		{
			SceneEvent_Battle_LogicToScene_ExchangeMainHero sceneEvent_Battle_LogicToScene_ExchangeMainHero = msg as SceneEvent_Battle_LogicToScene_ExchangeMainHero;
			if (sceneEvent_Battle_LogicToScene_ExchangeMainHero == null)
			{
				return;
			}
			this.SetMainHero(sceneEvent_Battle_LogicToScene_ExchangeMainHero.heroGUID);
		}

		/// <summary>
		/// Every player actor loses its sword effect; the one whose guid matches becomes main. A
		/// guid with no player actor changes nothing else.
		/// </summary>
		private void SetMainHero(long guid)
		{
			foreach (ViewActor player in this.m_players.Values)
			{
				player.UnloadSwordEffect();
				if (player.instHeroData.guid == guid)
				{
					this.SetMainPlayer(player);
					this.MmoChangeMainHero(player);
				}
			}
		}

		/// <summary>
		/// Updates the captain hero id only while MMO team reborn is allowed.
		/// </summary>
		private void MmoChangeMainHero(ViewActor actor)
		{
			if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn)
			{
				UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId(actor.instHeroData.heroId);
			}
		}

		/// <summary>
		/// Needs a main player actor. Plays the tag-in animation, opens the reborn animation with
		/// 1.2, creates the hero's terrain effect when its model data exists, dismounts when the
		/// engine's main hero is riding and resets the scene camera.
		/// </summary>
		public void SetRebornChangeHero()
		{
			if (this.PlayerObjCtrl == null)
			{
				return;
			}
			this.PlayerObjCtrl.PlayHeroTaginAni();
			MMOTeamDieManager.Instance.OpenRebornAni(1.2f);
			if (this.PlayerObjCtrl.instHeroData != null && this.PlayerObjCtrl.instHeroData.modelData != null)
			{
				this.m_BattleEffectManager.OnCreateTerrainEffects(this.PlayerObjCtrl.instHeroData.modelData.fubenExchangeHeroSkillID, this.PlayerObjCtrl);
			}
			if (SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.IsRide)
			{
				SceneManager.Instance.m_battleView.ExportMainHeroRideState(0);
			}
			if (CysaVel.SceneCameraMgr.Instance.sceneCamera != null)
			{
				CysaVel.SceneCameraMgr.Instance.sceneCamera.BattleStartPosition(true);
				CysaVel.SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.Normal);
			}
		}

		/// <summary>
		/// Stores the new direction on the actor. A non-zero direction starts a walk for ZhangZiFan
		/// monsters and a run for everything else, only when the actor is not already in that
		/// state; a zero direction changes no state here.
		/// </summary>
		public void OnHeroMove(object msg)
		{
			SceneEvent_Battle_LogicToScene_Move sceneEvent_Battle_LogicToScene_Move = msg as SceneEvent_Battle_LogicToScene_Move;
			if (msg == null)
			{
				return;
			}
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(sceneEvent_Battle_LogicToScene_Move.heroGUID);
			if (sceneObjCtrl != null)
			{
				sceneObjCtrl.moveDir = sceneEvent_Battle_LogicToScene_Move.direction;
				if (sceneObjCtrl.moveDir != Vector2.zero)
				{
					if (sceneObjCtrl.instHeroData.objType == ObjType.MONSTER && sceneObjCtrl.instHeroData.sceneEnemyType == SceneEnmeySubType.ZhangZiFan)
					{
						if (sceneObjCtrl.actorAI.GetCurrentStateType() != ActorState.WALK)
						{
							sceneObjCtrl.OnWalkRun();
						}
					}
					else if (sceneObjCtrl.actorAI.GetCurrentStateType() != ActorState.RUN)
					{
						sceneObjCtrl.OnSwitchRun();
					}
				}
			}
		}

		/// <summary>
		/// Every listed hero with an actor is switched to dead and then passed to the battle-mode
		/// handler.
		/// </summary>
		public void OnHeroDead(object msg)
		{
			SceneEvent_LogicToScene_HeroDeadEvent sceneEvent_LogicToScene_HeroDeadEvent = msg as SceneEvent_LogicToScene_HeroDeadEvent;
			foreach (long heroGuid in sceneEvent_LogicToScene_HeroDeadEvent.heroGUID)
			{
				ViewActor sceneObjCtrl = this.GetSceneObjCtrl(heroGuid);
				if (sceneObjCtrl != null)
				{
					sceneObjCtrl.OnSwitchDead();
					this.viewBattleTypeInterface.OnDead(sceneObjCtrl);
				}
			}
		}

		/// <summary>
		/// Order matters: Reborn runs first, then the sword effect is removed, the stand-up state
		/// begins and the reborn effect plays.
		/// </summary>
		public void OnHeroRebornAction(object msg)
		{
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl((msg as SceneEvent_LogicToScene_HeroReboen).heroGUID);
			if (sceneObjCtrl == null)
			{
				return;
			}
			sceneObjCtrl.Reborn();
			sceneObjCtrl.UnloadSwordEffect();
			sceneObjCtrl.OnSwitchUpBobyBefore();
			sceneObjCtrl.ActorRebornEffect();
		}

		/// <summary>
		/// Only an actor that is ATTACKING is interrupted. When accord is false its skill audio and
		/// effects are cut at once; in both cases the skill is then ended like a normal finish.
		/// </summary>
		public void OnInterruptSkill(object msg)
		{
			Battle_LogicToScene_InterruptSkill battle_LogicToScene_InterruptSkill = msg as Battle_LogicToScene_InterruptSkill;
			if (battle_LogicToScene_InterruptSkill == null)
			{
				return;
			}
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(battle_LogicToScene_InterruptSkill.heroGUID);
			if (!(sceneObjCtrl != null))
			{
				return;
			}
			if (sceneObjCtrl.actorAI.GetCurrentStateType() == ActorState.ATTACKING)
			{
				if (!battle_LogicToScene_InterruptSkill.accord)
				{
					sceneObjCtrl.StopSkillAudio();
					sceneObjCtrl.UnloadSkillEffect();
				}
				this.SkillEndOrInterrupt(sceneObjCtrl, battle_LogicToScene_InterruptSkill.skillId);
			}
		}

		/// <summary>
		/// Returns the actor to idle unless it is playing a scripted animation. PlayerHero actors
		/// show their head info again after active or terminate skills, and the skill camera track
		/// ends for all.
		/// </summary>
		private void SkillEndOrInterrupt(ViewActor ctrl, int skillId)
		{
			if (ctrl.actorAI.GetCurrentStateType() != ActorState.PLAY_ANIM)
			{
				ctrl.OnSwitchIdle();
			}
			if (ctrl.instHeroData.modelData.heroLogicType == (int)DictHeroLogicTypeEnum.PlayerHero)
			{
				DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
				PlayerUI playerUI = (PlayerUI)ctrl.actorUI;
				if (model.kind == (int)SkillKindEnum.ActiveSkill || model.kind == (int)SkillKindEnum.TerminateSkill)
				{
					if (playerUI.headInfoBar != null)
					{
						playerUI.ShowHeadInfo();
					}
				}
			}
			CamTrackAnimManager.Instance.SkillCameraEnd(ctrl);
		}

		/// <summary>
		/// Records the current enemy order, then shows every defender in the room data with that
		/// order and sends a born event with its copy enemy id.
		/// </summary>
		public void OnOrderEnemyBorn(object msg)
		{
			SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle sceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle = msg as SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle;
			if (sceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle != null)
			{
				this.currEnemyOrder = sceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle.order;
				foreach (Battle.Engine.EngineHero defender in this.sceneManager.m_roomData.defender)
				{
					if (defender.order == sceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle.order)
					{
						this.ShowOrderEnemy(defender);
						SEvt_LS_RoleBorn sEvt_LS_RoleBorn = new SEvt_LS_RoleBorn();
						sEvt_LS_RoleBorn.copy_enemy_id = defender.copy_enemy_id;
						SceneEventManager.SendEvent(sEvt_LS_RoleBorn);
					}
				}
			}
		}

		public void OnOrderEnemyDead(object msg)
		{
			this.currEnemyOrderDead = (msg as SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle).order;
		}

		/// <summary>
		/// Scans all enemies for the hero's guid, switches the match to its born state and signals
		/// a boss appearance when it is a boss.
		/// </summary>
		private void ShowOrderEnemy(Battle.Engine.EngineHero heroData)
		{
			foreach (ViewActor enemy in this.m_enemys.Values)
			{
				if (heroData.guid == enemy.instHeroData.guid)
				{
					enemy.OnSwitchBron();
					if (enemy.isBoss)
					{
						SceneEventManager.SendEvent(new SEvt_L2S_PveBossAppear());
					}
				}
			}
		}

		/// <summary>
		/// Returns a new list of boss enemies whose hero data is already entered into battle; empty
		/// when there are none.
		/// </summary>
		public List<ViewActor> GetBossInCurrOrder()
		{
			List<ViewActor> bosses = new List<ViewActor>();
			foreach (ViewActor enemy in this.m_enemys.Values)
			{
				if (enemy.isBoss && enemy.instHeroData.isEnterBattle)
				{
					bosses.Add(enemy);
				}
			}
			return bosses;
		}

		/// <summary>
		/// Processes loads, then unloads, then key and collect states. Because loads come first, a
		/// delayed hero loaded and unloaded in the same message is cancelled from the queue and
		/// never created.
		/// </summary>
		public void OnPlayerChange(object msg)
		{
			SceneEvent_Battle_LogicToScene_HeroChange sceneEvent_Battle_LogicToScene_HeroChange = msg as SceneEvent_Battle_LogicToScene_HeroChange;
			for (int i = 0; i < sceneEvent_Battle_LogicToScene_HeroChange.loadHeros.Count; i++)
			{
				// Delayed heroes are queued once per guid; a repeated load for a guid still
				// waiting is ignored.
				if (this.IsDelayAddRemoteCharactor(sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i]))
				{
					if (!this.m_WaitAddEnginHero.ContainsKey(sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i].guid))
					{
						this.m_ActorModelLoadDelayProcess.delayTime = 0.3f;
						this.m_ActorModelLoadDelayProcess.ProcessCB = new Void_Object(this.DelayAddRemoteCharactorCB);
						this.m_ActorModelLoadDelayProcess.AddDelayList(sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i]);
						this.m_WaitAddEnginHero.Add(sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i].guid, sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i]);
					}
				}
				else
				{
					this.AddRemoteCharactor(sceneEvent_Battle_LogicToScene_HeroChange.loadHeros[i], true);
				}
			}
			// A guid still waiting in the queue is cancelled and forgotten; otherwise the existing
			// actor is deleted.
			for (int j = 0; j < sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds.Count; j++)
			{
				if (this.m_WaitAddEnginHero.ContainsKey(sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds[j]))
				{
					if (this.m_ActorModelLoadDelayProcess.IsContainObj(this.m_WaitAddEnginHero[sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds[j]]))
					{
						this.m_ActorModelLoadDelayProcess.RemoveDelayList(this.m_WaitAddEnginHero[sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds[j]]);
					}
					this.m_WaitAddEnginHero.Remove(sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds[j]);
				}
				else
				{
					this.DeleteRemoteCharactor(sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds[j]);
				}
			}
			// Key and collect refreshes run last, after actors for this message were added or
			// removed.
			for (int k = 0; k < sceneEvent_Battle_LogicToScene_HeroChange.keyStateChangeMsgs.Count; k++)
			{
				this.RefreshPlayerKeyState(sceneEvent_Battle_LogicToScene_HeroChange.keyStateChangeMsgs[k]);
			}
			for (int l = 0; l < sceneEvent_Battle_LogicToScene_HeroChange.playerCollectStateChangeMsgs.Count; l++)
			{
				this.RefreshPlayerCollectState(sceneEvent_Battle_LogicToScene_HeroChange.playerCollectStateChangeMsgs[l]);
			}
		}

		/// <summary>
		/// Adds new treasure objects, removes listed ones, then hides the buff effect of picked
		/// buildings.
		/// </summary>
		public void OnObjectChange(object msg)
		{
			SceneEvent_Battle_LogicToScene_ObjChange sceneEvent_Battle_LogicToScene_ObjChange = msg as SceneEvent_Battle_LogicToScene_ObjChange;
			foreach (InputTreasureObjData objData in sceneEvent_Battle_LogicToScene_ObjChange.loadObjects)
			{
				this.AddStillSceneObject(objData);
			}
			foreach (long objGuid in sceneEvent_Battle_LogicToScene_ObjChange.unloadObjects)
			{
				this.RemoveStillSceneObject(objGuid);
			}
			foreach (long buildingGuid in sceneEvent_Battle_LogicToScene_ObjChange.pickedBuildings)
			{
				this.HideBuffBuildingEffect(buildingGuid);
			}
		}

		/// <summary>
		/// Refreshes the attackable state for each listed player in order.
		/// </summary>
		public void OnBeAttackStateChange(object msg)
		{
			foreach (InputTreasureBeAttackStateData data in (msg as SceneEvent_Battle_LogicToScene_BeAttackStateChange).attackStateChanges)
			{
				this.RefreshBeAttackState(data);
			}
		}

		/// <summary>
		/// The win flag changes only when the message has the expected type, but the FSM switch,
		/// callback and BattleFinish run regardless, with the message passed as cast.
		/// </summary>
		public void OnPVEBattleOver(object msg)
		{
			Battle_LogicToSence_PVEBattleOver battle_LogicToSence_PVEBattleOver = msg as Battle_LogicToSence_PVEBattleOver;
			if (battle_LogicToSence_PVEBattleOver != null)
			{
				this.isWin = battle_LogicToSence_PVEBattleOver.attackWin;
			}
			this.fsmController.SwitchState(ViewState.Exit);
			if (SceneManager.Instance.m_battleView.onAllMonsterDead != null)
			{
				SceneManager.Instance.m_battleView.onAllMonsterDead();
			}
			this.sceneManager.m_battleView.viewBattleTypeInterface.BattleFinish(battle_LogicToSence_PVEBattleOver);
		}

		/// <summary>
		/// Tells the route manager the requested move has arrived; the message content is not read.
		/// </summary>
		public void OnRequestMoveToTargetActionDone(object msg)
		{
			RouteManager.Inst.OnTargetArrive();
		}

		/// <summary>
		/// Updates the actor's riding state and, only when the actor is idle, restarts its idle
		/// animation for the new state.
		/// </summary>
		public void OnRideActionView(object msg)
		{
			SceneEvent_LogicToScene_Ride sceneEvent_LogicToScene_Ride = msg as SceneEvent_LogicToScene_Ride;
			if (sceneEvent_LogicToScene_Ride == null)
			{
				return;
			}
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(sceneEvent_LogicToScene_Ride.heroGUID);
			if (sceneObjCtrl != null)
			{
				sceneObjCtrl.actorRide.RefreshState(sceneEvent_LogicToScene_Ride.rideOrNot);
				if (sceneObjCtrl.actorAI.GetCurrentStateType() == ActorState.IDLE)
				{
					// A riding actor with a real model plays the mount's idle without smoke;
					// otherwise the actor's model loops "idle" for NPCs or "combat" for everyone
					// else.
					string idleAnim = (!sceneObjCtrl.isNpc) ? "combat" : "idle";
					if (sceneObjCtrl.actorRide.IsRiding() && !sceneObjCtrl.actorModel.IsFakeModel)
					{
						sceneObjCtrl.actorRide.Play("idle", 1f);
						sceneObjCtrl.actorRide.PlaySmoke(false);
					}
					else
					{
						sceneObjCtrl.actorModel.Play(idleAnim, WrapMode.Loop, true, 0f);
					}
				}
			}
		}

		/// <summary>
		/// Entry point used by the event registration; it casts and forwards to the typed overload,
		/// which returns early when the cast fails.
		/// </summary>
		public void OnSkillExport(object msg)
		{
			this.OnSkillExport(msg as SceneEvent_Battle_LogicToScene_SkillExport);
		}

		/// <summary>
		/// Heroes of the previous team switch to their exchange-out state before heroes of the new
		/// team are shown.
		/// </summary>
		public void OnExchangeTeam(object msg)
		{
			SceneEvent_Battle_LogicToScene_ExchangeTeam sceneEvent_Battle_LogicToScene_ExchangeTeam = msg as SceneEvent_Battle_LogicToScene_ExchangeTeam;
			foreach (long heroGuid in sceneEvent_Battle_LogicToScene_ExchangeTeam.lastTeamGuids)
			{
				ViewActor sceneObjCtrl = this.GetSceneObjCtrl(heroGuid);
				if (sceneObjCtrl != null)
				{
					sceneObjCtrl.OnSwitchExchangeTeamOut();
				}
			}
			foreach (long heroGuid in sceneEvent_Battle_LogicToScene_ExchangeTeam.teamGuids)
			{
				ViewActor sceneObjCtrl = this.GetSceneObjCtrl(heroGuid);
				if (sceneObjCtrl != null)
				{
					sceneObjCtrl.Show();
				}
			}
		}

		/// <summary>
		/// Detection on creates a warning effect shaped by the range type: Sector uses radius and
		/// angle, Square uses length and width. Any other type gets only the type set. Detection
		/// off removes the warning effect.
		/// </summary>
		public void OnDetect(object msg)
		{
			SceneEvent_Battle_LogicToScene_Detect sceneEvent_Battle_LogicToScene_Detect = msg as SceneEvent_Battle_LogicToScene_Detect;
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl(sceneEvent_Battle_LogicToScene_Detect.heroGUID);
			if (sceneObjCtrl != null)
			{
				if (sceneEvent_Battle_LogicToScene_Detect.detect)
				{
					EarlyEffectData earlyEffectData = new EarlyEffectData();
					earlyEffectData.m_releaseRangeType = sceneEvent_Battle_LogicToScene_Detect.rangeType;
					if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Sector)
					{
						earlyEffectData.m_radiusScaleVal = sceneEvent_Battle_LogicToScene_Detect.radius_length;
						earlyEffectData.m_dushu = (int)sceneEvent_Battle_LogicToScene_Detect.angle_width;
					}
					else if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Square)
					{
						earlyEffectData.m_lengthScaleVal = sceneEvent_Battle_LogicToScene_Detect.radius_length;
						earlyEffectData.m_wideScaleVal = (int)sceneEvent_Battle_LogicToScene_Detect.angle_width;
					}
					sceneObjCtrl.earlyEffect.CreateEarlyEffect(earlyEffectData);
				}
				else
				{
					sceneObjCtrl.earlyEffect.UnloadEarlyEffect(string.Empty);
				}
			}
		}

		/// <summary>
		/// Refreshes the actor's light circle after an AI state change; PlayerHero actors also
		/// update shadow-model visibility, which expects their model to be a PlayerModel.
		/// </summary>
		public void OnViewActorAISwitchState(object msg)
		{
			ViewActor sceneObjCtrl = this.GetSceneObjCtrl((msg as SEvt_ViewActorAI_SwitchState).guid);
			if (sceneObjCtrl != null)
			{
				sceneObjCtrl.actorSgin.RefreshActorLigftCircle();
				if (sceneObjCtrl.instHeroData.modelData.heroLogicType == (int)DictHeroLogicTypeEnum.PlayerHero)
				{
					((PlayerModel)sceneObjCtrl.actorModel).RefreshShadowModelShowOrHide();
				}
			}
		}

		/// <summary>
		/// Sends a ride request for the current main player actor with its horse resource id;
		/// PlayerObjCtrl must not be null.
		/// </summary>
		public void ExportMainHeroRideState(int rideState)
		{
			SceneEvent_ViewToRide_Data sceneEvent_ViewToRide_Data = new SceneEvent_ViewToRide_Data();
			sceneEvent_ViewToRide_Data.heroGUID = this.PlayerObjCtrl.instHeroData.guid;
			sceneEvent_ViewToRide_Data.horseId = this.PlayerObjCtrl.instHeroData.heroRideManager.ResId;
			sceneEvent_ViewToRide_Data.rideOrNot = rideState;
			SceneEventManager.SendEvent(sceneEvent_ViewToRide_Data);
		}

		/// <summary>
		/// Approximates the ground area the camera sees as a quad at the main hero's height. The
		/// near and far edges lie where the bottom and top of the vertical field of view hit that
		/// plane, and the width is SceneAreaManager.X_Length.
		/// </summary>
		public void GetSceneCameraViewArea(out Vector3 p1, out Vector3 p2, out Vector3 p3, out Vector3 p4)
		{
			Camera curCamera = CysaVel.SceneCameraMgr.Instance.GetCurCamera();
			Vector3 heroPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition;
			Vector3 camToHero = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition - curCamera.transform.position;
			Vector3 forward = curCamera.transform.forward;
			// The camera forward is flattened onto the ground so distances are measured
			// horizontally.
			forward.y = 0f;
			forward.Normalize();
			Vector3 vector2 = CommonUtil.Rotation(forward, 90.0);
			// Only the vertical part of the camera-to-hero vector is kept; its length is the
			// camera's height above the hero.
			Vector3 heightOffset = Vector3.Project(camToHero, Vector3.down);
			// axisAngle is the view axis's angle from straight down. Example: pitch 45 and field
			// of view 60 give near edge 15 and far edge 75 degrees.
			float axisAngle = 90f - curCamera.transform.eulerAngles.x;
			float nearAngle = axisAngle - CysaVel.SceneCameraMgr.Instance.GetCurCamera().fieldOfView / 2f;
			// The far angle is capped at 89 so its tangent stays finite when the top of the view
			// reaches the horizon.
			float farAngle = Mathf.Min(89f, axisAngle + CysaVel.SceneCameraMgr.Instance.GetCurCamera().fieldOfView / 2f);
			float tanNear = Mathf.Tan(nearAngle * Mathf.Deg2Rad);
			float tanFar = Mathf.Tan(farAngle * Mathf.Deg2Rad);
			// Example: height 10 gives near distance 10 times tan 15, about 2.68, and far distance
			// 10 times tan 75, about 37.3.
			float d = heightOffset.magnitude * tanNear;
			float d2 = heightOffset.magnitude * tanFar;
			Vector3 nearCenter = forward * d + curCamera.transform.position;
			nearCenter.y = heroPos.y;
			Vector3 farCenter = forward * d2 + curCamera.transform.position;
			farCenter.y = heroPos.y;
			Vector3 normalized = forward.normalized;
			Vector3 along = normalized;
			Vector3 side = CommonUtil.Rotation(normalized, 90.0);
			// p1 and p2 are the two ends of the near edge, and p3 and p4 the matching far ends,
			// reached by moving along forward by the far minus near distance.
			p1 = nearCenter - side * SceneAreaManager.X_Length / 2f;
			p2 = nearCenter + side * SceneAreaManager.X_Length / 2f;
			p3 = nearCenter + side * SceneAreaManager.X_Length / 2f + along * (d2 - d);
			p4 = nearCenter - side * SceneAreaManager.X_Length / 2f + along * (d2 - d);
		}

		/// <summary>
		/// Rebuilds the view quad on every call and tests the point against it, so it needs a
		/// current camera and a main player actor.
		/// </summary>
		public bool IsPositionInCameraView(Vector3 position)
		{
			Vector3 p;
			Vector3 p2;
			Vector3 p3;
			Vector3 p4;
			this.GetSceneCameraViewArea(out p, out p2, out p3, out p4);
			return CommonUtil.PointInRectCenterAtDown(position, p, p2, p3, p4);
		}

		/// <summary>
		/// Creates an obstacle object, initialises and loads it, parents it under obstacleAnchor
		/// and places it from the engine data. It is stored only when the guid is new.
		/// </summary>
		public void LoadObstacleEffectObj(EngineObstacle instObstacle)
		{
			GameObject obstacleObj = new GameObject();
			obstacleObj.name = "ObstacleObj" + instObstacle.guid;
			Obstacle obstacle = obstacleObj.GetComponent<Obstacle>();
			if (obstacle == null)
			{
				obstacle = obstacleObj.AddComponent<Obstacle>();
			}
			obstacle.Init(instObstacle);
			obstacle.LoadObstacle(instObstacle);
			obstacle.transform.parent = this.sceneManager.m_battleView.obstacleAnchor.transform;
			obstacle.transform.localPosition = new Vector3(instObstacle.localPosition.x, instObstacle.localPosition.y, instObstacle.localPosition.z);
			obstacle.transform.forward = instObstacle.forward;
			obstacle.transform.localScale = Vector3.one;
			if (obstacle != null && !this.m_Obstacle.ContainsKey(instObstacle.guid))
			{
				this.m_Obstacle[instObstacle.guid] = obstacle;
			}
		}

		/// <summary>
		/// Forwards the obstacle guid and new state to CheckObstacleState.
		/// </summary>
		public void OnChangeObstacleState(object msg)
		{
			SceneEvent_LogicToScene_ObstacleEvent sceneEvent_LogicToScene_ObstacleEvent = msg as SceneEvent_LogicToScene_ObstacleEvent;
			this.CheckObstacleState(sceneEvent_LogicToScene_ObstacleEvent.obstacleGUID, sceneEvent_LogicToScene_ObstacleEvent.newState);
		}

		protected void OnBattleLogicToSceneError(object msg)
		{
		}

		/// <summary>
		/// Scans every stored obstacle and converts the integer state to Obstacle.StateType for
		/// each one whose guid matches.
		/// </summary>
		public void CheckObstacleState(long obstacleGuId, int state)
		{
			foreach (Obstacle obstacle in this.m_Obstacle.Values)
			{
				if (obstacle.guId == obstacleGuId)
				{
					obstacle.ChangeState((Obstacle.StateType)state);
				}
			}
		}

		/// <summary>
		/// Hides both effect anchors and the given actors, remembering the list.
		/// FubenActionResumeShowActors must be called to show them again.
		/// </summary>
		internal void FubenActionHideActors(List<ViewActor> controllerActors)
		{
			this.noneMountObjAnchor.SetActive(false);
			this.particleAnchor.SetActive(false);
			this.fubenActoinController = controllerActors;
			foreach (ViewActor current in controllerActors)
			{
				if (null != current && null != current.gameObject)
				{
					current.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Both anchors are shown even when nothing was hidden; the remembered actors are re-shown
		/// once and the list is then forgotten.
		/// </summary>
		internal void FubenActionResumeShowActors()
		{
			this.noneMountObjAnchor.SetActive(true);
			this.particleAnchor.SetActive(true);
			if (this.fubenActoinController == null)
			{
				return;
			}
			foreach (ViewActor current in this.fubenActoinController)
			{
				if (null != current && null != current.gameObject)
				{
					current.gameObject.SetActive(true);
				}
			}
			this.fubenActoinController = null;
		}
	}
}
