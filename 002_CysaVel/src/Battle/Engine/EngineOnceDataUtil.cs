/*
 * Builds and dispatches per-action battle records. EngineOnceDataUtil takes EngineExportOnceData
 * objects from the manager's pool and fills in what caused them: a skill, cast, move, summon or
 * buff. PushAndSaveBattleOnceData sends a finished record to the export interface and the
 * battle-type check, then returns the record and its ExportValues to the pool. Two
 * ExportDataInterface implementations follow: ExportDataEmptyUtil sends nothing to the scene, and
 * ExportDataRealityUtil turns each call into a scene event sent through SceneEventManager.
 */
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public partial class EngineOnceDataUtil{
		public EngineManager manager;
		public EngineOnceDataUtil(EngineManager manager){
			this.manager = manager;		
		}
		
		/// <summary>
		/// Every overload spawns a pooled record and calls Init before setting its own fields. This
		/// skill overload uses the skill's owner as source and leaves cast and buffer null.
		/// </summary>
		public  EngineExportOnceData CreateOnceData (EngienSkill skill){
			EngineExportOnceData onceData = manager.poolUtil.Spwan<EngineExportOnceData>();
			onceData.Init();
			onceData.source = skill.owner;
			onceData.skill = skill;
			onceData.onceCast = null;
			onceData.buffer = null;
			return onceData;
		}
		
		/// <summary>
		/// For a cast, the source is the owner of the cast's skill, and attackType comes from the
		/// cast model's exportType.
		/// </summary>
		public  EngineExportOnceData CreateOnceData (SkillCast skillCast){
			EngineExportOnceData onceData = manager.poolUtil.Spwan<EngineExportOnceData>();
			onceData.Init();
			onceData.source=skillCast.owner.owner;
			onceData.skill=skillCast.owner;
			onceData.onceCast = skillCast;
			onceData.attackType = (AttackType)onceData.onceCast.modelData.exportType;
			onceData.buffer = null;
			
			return onceData;
		}
		/// <summary>
		/// A move record sets only the source hero; skill is not set here.
		/// </summary>
		public  EngineExportOnceData CreateOnceData (MoveCast moveCast){
			EngineExportOnceData onceData = manager.poolUtil.Spwan<EngineExportOnceData>();
			onceData.Init();
			onceData.source=moveCast.owner.owner;
			onceData.onceCast = null;
			onceData.buffer = null;
			
			return onceData;
		}
		/// <summary>
		/// A summon record's source is the summon's source hero.
		/// </summary>
		public  EngineExportOnceData CreateOnceData (EngineSummon engienSummon){
			EngineExportOnceData onceData = manager.poolUtil.Spwan<EngineExportOnceData>();
			onceData.Init();
			onceData.source=engienSummon.source;
			onceData.onceCast = null;
			onceData.buffer = null;
			return onceData;
		}
		
		/// <summary>
		/// source may be null here, which the buff code allows for a buff without a source.
		/// </summary>
		public  EngineExportOnceData CreateOnceData (EngineHero source,EngineBuff buff)
		{
			EngineExportOnceData onceData = manager.poolUtil.Spwan<EngineExportOnceData>();
			onceData.Init();
			onceData.onceCast = null;
			onceData.buffer = buff;
			onceData.source = source;
			
			return onceData;
		}
		
		/// <summary>
		/// the battle once cast data push to the export handler and the check data handler,
		/// then returns it to the pool
		/// </summary>
		/// <param name="onceData">Once data.</param>
		public  void PushAndSaveBattleOnceData(EngineExportOnceData onceData){
			
			// Export runs before the check call, and both run before pooling. The record and its
			// values go back to the pool at the end, so the caller must not use onceData
			// afterwards.
			manager.exportDataUtil.ExportBattleOnceData(onceData);
			manager.battleTypeInterface.ExportEngineCheckData(onceData);
			// Each ExportValue in attackValues goes back to the pool along with the record.
			for(int i=0;i<onceData.attackValues.Count;i++){
				ExportValue value = onceData.attackValues[i];
				manager.poolUtil.UnSpwan<ExportValue>(ref value);
			}
			manager.poolUtil.UnSpwan<EngineExportOnceData>(ref onceData);
		}
}


/// <summary>
/// Implementation used when nothing is to be shown: nearly every method is empty, but
/// ExportBeginSkill still forwards the skill to the battle-type check.
/// </summary>
internal class ExportDataEmptyUtil:ExportDataInterface
	{
		public EngineManager manager;
		
	 	public ExportDataEmptyUtil(EngineManager manager){
			this.manager = manager;
		}


		public  void ExportBattleOnceData(EngineExportOnceData onceData){
			
		}
		
		public  void ExportBeginSkill (EngienSkill skill, double startSkillTime)
		{
			// The check call matches ExportDataRealityUtil, so skill checking runs with either
			// implementation.
			manager.battleTypeInterface.ExportEngineCheckSkillData(skill);				
		}

		 public  void ExportEndSkill (EngienSkill skill)
		{
			
		}

		public  void ExportInterruptSkill (EngienSkill skill, bool accord)
		{
			
		}

		public  void ExportLoadRemoteBuff (RemoteBuff buff)
		{
			
		}

		public  void ExportUnloadRemoteBuff (RemoteBuff buff)
		{	
			
		}

		

		public  void ExportBreakCombo (EnginePlayer player)
		{
			if(player.playerID!=NetManager.Instance.playerID)
				return;
		}

		public  void ExportOrderEnemyBorn (int order)
		{
			
		}

		public  void ExportOrderDeadBorn (int order)
		{
			
		}
		public  void ExportExchangeMainHero ()
		{
			
		}	

		public  void ExportExchangeTeam (bool isAttack,ExchangeTeamType exchangeType, EnginePlayer lastPlayer, EnginePlayer player)
		{
			
		}
		
		public  void ExportMainHeroMoveToTargetPosDone (EngineHero owner)
		{
			
		}

		public  void ExportObstacleState (EngineObstacle obstacle)
		{			
		}
	
		public  void ExportMainHeroConditionTarget (EngineHero hero)
		{
			long guid = -1;
			if(hero!=null){
				guid = hero.guid;
			}
			else{
				guid = -1;
			}
		}
		
		public  void ExportErrorMsg (string errorDesc)
		{
			
		}
		
		public  void ExportSafeChanged (EngineHero hero,bool enter)
		{
			
		}
		
		public  void ExportMoveData (EngineHero hero, UnityEngine.Vector3 dir, SceneEvent_Battle_LogicToScene_Move.State state)
		{
			if(hero.debugLog){
			}

		}
		
		public  void ExportDetectData (EngineHero hero, float radius_length, float angle_width, bool detect, ReleaseRangeType rangeType)
		{
			
		}
		
		public  void ExportHeroReborn (EngineHero hero)
		{
			
		}
		
		public  void ExportEndBattlingMsg ()
		{
			
		}
	}
/// <summary>
/// Scene-facing implementation: each call builds a scene event object and sends it. Buff and summon
/// changes are not sent directly; they are appended to the once-data record and go out with it when
/// it is pushed.
/// </summary>
class ExportDataRealityUtil:ExportDataInterface
	{
		
		public EngineManager manager;
		
	 	public ExportDataRealityUtil(EngineManager manager){
			this.manager = manager;
		}
		
		public  void ExportBattleOnceData(EngineExportOnceData onceData){
			SceneEvent_Battle_LogicToScene_SkillExport skillExportEvent = new SceneEvent_Battle_LogicToScene_SkillExport();
			// One record becomes one client model in the event's list.
			skillExportEvent.battleOneCastDatas.Add(onceData.DataToClientModel());
			SceneEventManager.SendEvent(skillExportEvent);
		}
		
		public  void ExportBeginSkill (EngienSkill skill, double startSkillTime)
		{
			// Skill check data is sent first, then the start-skill event.
			manager.battleTypeInterface.ExportEngineCheckSkillData(skill);	
			
			SceneEvent_Battle_LogicToScene_StartSkill startSkill = new SceneEvent_Battle_LogicToScene_StartSkill();
			
			startSkill.heroGUID = skill.owner.guid;
			startSkill.skillId = skill.modelData.id;
			startSkill.startSkillTime = startSkillTime;
			
			SceneEventManager.SendEvent(startSkill);
						
		}

		 public  void ExportEndSkill (EngienSkill skill)
		{
			SceneEvent_Battle_LogicToScene_EndSkill endSkill = new SceneEvent_Battle_LogicToScene_EndSkill();
			
			endSkill.heroGUID = skill.owner.guid;
			endSkill.skillId = skill.modelData.id;
			
			SceneEventManager.SendEvent(endSkill);
		}

		public  void ExportInterruptSkill (EngienSkill skill, bool accord)
		{
			// accord is passed unchanged to the interrupt event.
			Battle_LogicToScene_InterruptSkill interruptSkill = new Battle_LogicToScene_InterruptSkill();
			
			interruptSkill.heroGUID = skill.owner.guid;
			interruptSkill.skillId = skill.modelData.id;
			interruptSkill.accord = accord;
			
			SceneEventManager.SendEvent(interruptSkill);
		}

		public  void ExportLoadRemoteBuff (RemoteBuff buff)
		{
			// A remote buff is sent as a single-entry attribute event, with its layer count fixed
			// at 1.
			SceneEvent_Battle_RemoteLogicToScene_SkillExport skillExportEvent = new SceneEvent_Battle_RemoteLogicToScene_SkillExport();
			
			RemoteAttributeEventData attributeEvent = new RemoteAttributeEventData();
			
			InstBuffData newData = new InstBuffData();
			newData.bufferId = buff.id;
			newData.uid = buff.guid;
			newData.duration = buff.duration;
			newData.sourceUid = buff.source.guid;
			newData.targetUid = buff.target.guid;
			newData.bufferLayerNum = 1;
			attributeEvent.loadBuffs.Add(newData);
			
			skillExportEvent.battleOneCastDatas.Add(attributeEvent);
			
			SceneEventManager.SendEvent(skillExportEvent);
		}

		public  void ExportUnloadRemoteBuff (RemoteBuff buff)
		{	
			SceneEvent_Battle_RemoteLogicToScene_SkillExport skillExportEvent = new SceneEvent_Battle_RemoteLogicToScene_SkillExport();
			
			RemoteAttributeEventData attributeEvent = new RemoteAttributeEventData();
			
			
			// Unloading a remote buff needs only its guid.
			attributeEvent.unloadBuffs.Add(buff.guid);
			
			skillExportEvent.battleOneCastDatas.Add(attributeEvent);
			
			SceneEventManager.SendEvent(skillExportEvent);
		}
		public  void ExportLoadBuff (EngineBuff buff, ref EngineExportOnceData onceData)
		{
			
			// Not sent on its own: the buff joins the record's loadBuff list and goes out when the
			// record is pushed.
			onceData.loadBuff.Add(buff);
		}

		public  void ExportUnLoadBuff (EngineBuff buff, ref EngineExportOnceData onceData)
		{			
			// Only the guid is kept for an unload.
			onceData.unloadBuff.Add(buff.guid);
		}

		public  void ExportAppearSummonHero (EngineSummon summon, ref EngineExportOnceData onceData)
		{		
			// The main hero of the summon's player is the one listed.
			onceData.summonHeros.Add(summon.summonPlayer.mainHero);
		}
		public  void ExportDisappearSummonHero (EngineSummon summon, ref EngineExportOnceData onceData)
		{			
			onceData.unSummonHeros.Add(summon.summonPlayer.mainHero);
		}

		public  void ExportBreakCombo (EnginePlayer player)
		{
			// Only the local player, matched by NetManager's playerID, gets a break-combo event.
			if(player.playerID!= NetManager.Instance.playerID)
				return;
			SceneEvent_Battle_LogicToScene_BreakCombo combo = new SceneEvent_Battle_LogicToScene_BreakCombo();
			combo.playerID = player.playerID;
			SceneEventManager.SendEvent(combo);
		}

		public  void ExportOrderEnemyBorn (int order)
		{
			SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle enterEvent = new SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle();
			enterEvent.order = order;
			SceneEventManager.SendEvent(enterEvent);
		}

		public  void ExportOrderDeadBorn (int order)
		{
			SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle deadEvent = new SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle();
			deadEvent.order = order;
			SceneEventManager.SendEvent(deadEvent);
		}
		
		
		public  void ExportExchangeMainHero ()
		{
			SceneEvent_Battle_LogicToScene_ExchangeMainHero excMainHero = new SceneEvent_Battle_LogicToScene_ExchangeMainHero();
			// Reads the manager's current main hero, so that hero must be set before this call.
			excMainHero.heroGUID = manager.mainPlayerHero.guid;
			excMainHero.skillDatas = manager.mainPlayerHero.heroSkillManager.SkillPos;
			SceneEventManager.SendEvent(excMainHero);
		}		
		
		public  void ExportExchangeTeam (bool isAttack ,ExchangeTeamType exchangeType, EnginePlayer lastPlayer, EnginePlayer player)
		{
			
			// Sends both the new and the previous team guid arrays, then also sends the main-hero
			// exchange event.
			SceneEvent_Battle_LogicToScene_ExchangeTeam teamEvent = new SceneEvent_Battle_LogicToScene_ExchangeTeam();
			teamEvent.isAttack = isAttack;
			teamEvent.teamGuids = player.arrayGuids;
			teamEvent.lastTeamGuids = lastPlayer.arrayGuids;
			teamEvent.exchangeType = exchangeType;
			SceneEventManager.SendEvent(teamEvent);
			ExportExchangeMainHero();
		}
		
		public  void ExportMainHeroMoveToTargetPosDone (EngineHero owner)
		{	

			SceneEvent_LogicToScene_RequestMoveDone moveDone = new SceneEvent_LogicToScene_RequestMoveDone();

			SceneEventManager.SendEvent(moveDone);
		}

		public  void ExportObstacleState (EngineObstacle obstacle)
		{
			// The obstacle state enum is sent as its int value.
			SceneEvent_LogicToScene_ObstacleEvent obstacleEvent = new SceneEvent_LogicToScene_ObstacleEvent();
			obstacleEvent.obstacleGUID = obstacle.guid;
			obstacleEvent.newState = (int)obstacle.currentState;
			SceneEventManager.SendEvent(obstacleEvent);
		}
		
		public  void ExportMainHeroConditionTarget (EngineHero hero)
		{
			
			SceneEvent_LogicToScene_MainHeroTargetChange targetChange = new SceneEvent_LogicToScene_MainHeroTargetChange();
			// A null hero is sent as guid -1.
			if(hero!=null){
				targetChange.heroGUID = hero.guid;
			}
			else{
				targetChange.heroGUID = -1;
			}
			SceneEventManager.SendEvent(targetChange);
		}
		
		public  void ExportErrorMsg (string errorDesc)
		{
			
			// Errors are shown as a popup message box, not sent as a scene event.
			CysaVel.UI.BoxManager.intance.CreatPopMsgBox(errorDesc);			
		}
		
		public  void ExportSafeChanged (EngineHero hero,bool enter){
			Battle_LogicToSceneMainHeroSafeStateChange safe = new Battle_LogicToSceneMainHeroSafeStateChange();
			
			safe.enterOrLeave = enter;
			// enter gives the direction of the change; the hero's current safe state and scene
			// safe id are sent with it.
			safe.safeState = hero.isEnterSafe;
			safe.sceneSafeID = hero.currentSceneSafeID;
			
			SceneEventManager.SendEvent(safe);
		}
		
		public  void ExportMoveData (EngineHero hero, UnityEngine.Vector3 dir, SceneEvent_Battle_LogicToScene_Move.State state)
		{
			SceneEvent_Battle_LogicToScene_Move moveEvent = new SceneEvent_Battle_LogicToScene_Move();
			// The 3D direction is projected onto the ground plane by dropping y: dir (1, 0, 2)
			// becomes (1, 2).
			moveEvent.direction = new UnityEngine.Vector2(dir.x, dir.z);
			moveEvent.state= state;
			moveEvent.heroGUID = hero.guid;
			SceneEventManager.SendEvent(moveEvent);
			
			if(hero.debugLog){
			}
			
		}
		
		public  void ExportDetectData (EngineHero hero, float radius_length, float angle_width, bool detect, ReleaseRangeType rangeType)
		{
			SceneEvent_Battle_LogicToScene_Detect detectEvent = new SceneEvent_Battle_LogicToScene_Detect();
			detectEvent.radius_length = radius_length;
			detectEvent.angle_width = angle_width;
			detectEvent.detect = detect;
			detectEvent.rangeType = rangeType;
			detectEvent.heroGUID = hero.guid;
			SceneEventManager.SendEvent(detectEvent);
		}
		
		public  void ExportHeroReborn (EngineHero hero)
		{
			SceneEvent_LogicToScene_HeroReboen reboenEvent = new SceneEvent_LogicToScene_HeroReboen();
			reboenEvent.heroGUID = hero.guid;
			SceneEventManager.SendEvent( reboenEvent);
		}
		
		public  void ExportEndBattlingMsg ()
		{
			
			Battle_LogicToSence_PVEBattleOver gameResultEvent = new Battle_LogicToSence_PVEBattleOver();
			// Reports the win flag, the current star count and the lost-star reason held by the
			// manager and the room data.
			gameResultEvent.attackWin = manager.isWin;
			gameResultEvent.star = manager.roomData.currentStar;
			gameResultEvent.resultState = manager.lostStarReason;

			SceneEventManager.SendEvent(gameResultEvent);
		}
	}
}
