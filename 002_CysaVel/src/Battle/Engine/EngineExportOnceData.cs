/*
 * Collects everything one cast, skill or buff action produced: hp, mp and anger changes, break and
 * move states, buff and projector loads and unloads, deaths, summons and shield events. It then
 * converts them into protocol messages. DataToClientModel packs all of it for the client through
 * ExportPropMsgs. DataToServerModel packs only loaded buffs, summons and damage values for
 * checking, and returns null when there is nothing to send. ClearBattleObj and ReadyBattleObj
 * reset every field so the object can be filled again. Both conversions read source
 * unconditionally, so it must be set first.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using HpExportEventData = CysaVel.HpExportEventData;
using DeadExportData = CysaVel.PB.DeadExportData;

namespace Battle.Engine
{
    public class EngineExportOnceData : BattleObject
    {
        public AttackType attackType;
        public EngineHero source;
        public EngienSkill skill;
        public SkillCast onceCast;
        public EngineBuff buffer;
        public double coolDownChange = 0;

        /// <summary>
        /// Per-target effect entries. Each entry's exportValClass decides which message list it
        /// goes into and what its value means.
        /// </summary>
        public List<ExportValue> attackValues = new List<ExportValue>();
        public List<EngineHero> deadActors = new List<EngineHero>();
        /// <summary>
        /// Kept apart from deadActors and reported to the client as a separate list of guids.
        /// </summary>
        public List<EngineHero> invicibleDeadActors = new List<EngineHero>();
        public List<EngineBuff> loadBuff = new List<EngineBuff>();
        /// <summary>
        /// Unloaded buffs and projectors are tracked by id only, and the ids are copied straight
        /// into the message.
        /// </summary>
        public List<long> unloadBuff = new List<long>();
        public List<EngineSkillProjector> loadProject = new List<EngineSkillProjector>();
        public List<long> unloadProject = new List<long>();
        public List<EngineHero> summonHeros = new List<EngineHero>();
        public List<EngineHero> unSummonHeros = new List<EngineHero>();
        /// <summary>
        /// Shield event lists already hold hero ids and are passed to the client unchanged with
        /// AddRange.
        /// </summary>
        public List<long> shieldWeaponBreakHeros = new List<long>();
        public List<long> shieldGuardHeros = new List<long>();

        /// <summary>
        /// Resets every field to its empty state and then lets the base class clear its own state.
        /// ReadyBattleObj resets the same fields, but there the base runs first.
        /// </summary>
        public override void ClearBattleObj()
        {
            attackType = AttackType.NONE;
            source = null;
            skill = null;
            onceCast = null;
			buffer =null;
            attackValues.Clear();
            deadActors.Clear();
            invicibleDeadActors.Clear();
            loadBuff.Clear();
            unloadBuff.Clear();
            loadProject.Clear();
            unloadProject.Clear();
            summonHeros.Clear();
            unSummonHeros.Clear();
            shieldWeaponBreakHeros.Clear();
            shieldGuardHeros.Clear();
            coolDownChange = 0;
            base.ClearBattleObj();
        }
		
		public override BattleObject Clone()
		{
			// The as cast expects base.Clone to return this runtime type. Fresh lists replace
			// whatever base.Clone copied, so clearing one object cannot empty the other's lists.
			// source, skill, onceCast, buffer and attackType stay as base.Clone set them.
			var obj = base.Clone() as EngineExportOnceData;
			obj.attackValues = new List<ExportValue>();
            obj.deadActors = new List<EngineHero>();
            obj.invicibleDeadActors = new List<EngineHero>();
            obj.loadBuff = new List<EngineBuff>();
            obj.unloadBuff = new List<long>();
            obj.loadProject = new List<EngineSkillProjector>();
            obj.unloadProject = new List<long>();
            obj.summonHeros = new List<EngineHero>();
            obj.unSummonHeros = new List<EngineHero>();
            obj.shieldWeaponBreakHeros = new List<long>();
            obj.shieldGuardHeros = new List<long>();
            obj.coolDownChange = 0;
			return obj;
		}

        /// <summary>
        /// Performs the same resets as ClearBattleObj, only after the base call instead of before
        /// it.
        /// </summary>
        public override void ReadyBattleObj()
        {
        	base.ReadyBattleObj();
            source = null;
            skill = null;
            onceCast = null;
			buffer =null;
            attackValues.Clear();
            deadActors.Clear();
            invicibleDeadActors.Clear();
            loadBuff.Clear();
            unloadBuff.Clear();
            loadProject.Clear();
            unloadProject.Clear();
            summonHeros.Clear();
            unSummonHeros.Clear();
            shieldWeaponBreakHeros.Clear();
            shieldGuardHeros.Clear();
            coolDownChange = 0;
            attackType = AttackType.NONE;
        }

        public void Init()
        {

        }

        /// <summary>
        /// Builds the client event for this action. Only one origin is reported, in the order
        /// onceCast, then skill, then buffer. For example, if both onceCast and buffer are set,
        /// only the cast's skill and release ids are sent and buffGuid stays unset. source and
        /// source.player must be non-null.
        /// </summary>
        public BattleOneCastEventData DataToClientModel()
        {
            BattleOneCastEventData dataMsg = new BattleOneCastEventData();
            dataMsg.heroGuid = source.guid;
            if (onceCast!=null)
            {
                // The skill id comes from the cast's owning skill and the release id from the cast
                // itself. The effect position and direction come from the cast's resolved range
                // center and direction.
                dataMsg.skillId = onceCast.owner.modelData.id;
                dataMsg.releaseId = onceCast.modelData.id;
                dataMsg.effectPos = onceCast.realRangeCenter;
                dataMsg.effectForward = onceCast.realDir;
            }
            else if (skill!=null)
            {
                dataMsg.skillId = skill.modelData.id;
            }
			else if (buffer!=null){
				dataMsg.buffGuid = buffer.guid; 
			}

            // Combo fields are read from the source hero's player at conversion time, not stored
            // with the action.
            dataMsg.comboPlayerId = source.player.playerID;
            dataMsg.comboNum = source.player.comboNum;
            dataMsg.Exports = ExportPropMsgs();
            return dataMsg;
        }

        /// <summary>
        /// Copies every collected list into one LocalAttributeEventData and translates attackValues
        /// by class. Only the two death lists are cleared afterwards. Buffs, projectors, summons,
        /// shields and attackValues stay until ClearBattleObj or ReadyBattleObj.
        /// </summary>
        private LocalAttributeEventData ExportPropMsgs()
        {
            var exportMsg = new LocalAttributeEventData();

            //buff
            foreach (var k in loadBuff)
            {
                // Loaded buffs and projectors are sent as full client models, unloaded ones only
                // by id.
                exportMsg.loadBuffs.Add(k.DataToClientModel());
            }
            foreach (var id in unloadBuff)
            {
                exportMsg.unloadBuffs.Add(id);
            }
            //project
            foreach (var k in loadProject)
            {
                exportMsg.loadProjects.Add(k.DataToClientModel());
            }
            foreach (var id in unloadProject)
            {
                exportMsg.unloadProjects.Add(id);
            }
            foreach (var hero in deadActors)
            {
                exportMsg.deadHeroGUIDS.Add(hero.guid);
            }
            // Cleared right after copying, so a second call of this method sends no deaths.
            deadActors.Clear();
            foreach (var hero in invicibleDeadActors)
            {
                exportMsg.invicibleDeadHeroGUIDS.Add(hero.guid);
            }
            invicibleDeadActors.Clear();

            //召唤
            foreach (var k in summonHeros)
            {
                // Summoned heroes are added as objects, while the removed summons below are sent
                // only by guid.
                exportMsg.summonHeros.Add(k);
            }
            //召唤物被动删除
            foreach (var hero in unSummonHeros)
            {
                exportMsg.unSummonHeroGUIDs.Add(hero.guid);
            }
            //盾破
            exportMsg.shieldWeaponBreakHeroGUIDs.AddRange(shieldWeaponBreakHeros);
            exportMsg.shieldGuardHeroGUIDS.AddRange(shieldGuardHeros);

            if (attackValues!=null)
            {
                // Entries are converted in list order, so several entries for one target reach the
                // client in the order they were added.
                for (int i = 0; i < attackValues.Count; i++)
                {
                    var o = attackValues[i];
                    switch (o.exportValClass)
                    {
                        case ExportValueClass.DEMAGE:
                            var hpMsg = new HpExportEventData();
                            // Damage is stored as a positive amount and sent as a negative rounded
                            // hp delta: 12.6 gives -13. Mathf.RoundToInt rounds halves to even, so
                            // 2.5 gives -2.
                            hpMsg.hpDelta = -Mathf.RoundToInt((float)o.value);
                            hpMsg.targetHeroGUID = o.target.guid;
                            hpMsg.sourceHeroGUID = o.source.guid;
                            hpMsg.infType = o.damageType;
                            exportMsg.hps.Add(hpMsg);
                            break;
                        case ExportValueClass.SHIELD:
                            var hpMsg5 = new HpExportEventData();
                            // Shield amounts keep a positive delta and go into the same hps list
                            // as damage.
                            hpMsg5.hpDelta = Mathf.RoundToInt((float)o.value);
                            hpMsg5.targetHeroGUID = o.target.guid;
                            hpMsg5.sourceHeroGUID = o.source.guid;
                            hpMsg5.infType = o.damageType;
                            exportMsg.hps.Add(hpMsg5);
                            break;
                        case ExportValueClass.MP:
                            var mpMsg = new MpExportEventData();
							// MP sends both source and target guids, while ANGER below sends only
							// the target.
							mpMsg.mpDelta = Mathf.RoundToInt((float)o.value);
                            mpMsg.targetHeroGUID = o.target.guid;
                            mpMsg.sourceHeroGUID = o.source.guid;
                            exportMsg.mps.Add(mpMsg);
                            break;
                        case ExportValueClass.ANGER:
                            var angerMsg = new AngerExportEventData();
                            angerMsg.angerDelta = Mathf.RoundToInt((float)o.value);
                            angerMsg.targetHeroGUID = o.target.guid;
                            exportMsg.angers.Add(angerMsg);
                            break;
                        case ExportValueClass.COMBO:
                            // COMBO entries are accepted but produce no message.
                            break;
                        case ExportValueClass.FLOAT:
                            // For the break states, value is the duration. The source guid is the
                            // record's source, not the entry's. Height is sent only for FLOAT,
                            // FLOAT_BIG and HIT_FLY.
                            var brk7 = new FloatBreakEventData();
                            brk7.sourceHeroGUID = source.guid;
                            brk7.targetHeroGUID = o.target.guid;
                            brk7.speState = (byte)SpeState.FLOAT;
                            brk7.duration = o.value;
                            brk7.height = o.height;
                            exportMsg.speEventDatas.Add(brk7);
                            break;
                        case ExportValueClass.FLOAT_BIG:
                            var brk8 = new FloatBreakEventData();
                            brk8.sourceHeroGUID = source.guid;
                            brk8.targetHeroGUID = o.target.guid;
                            brk8.speState = (byte)SpeState.FLOAT_BIG;
                            brk8.duration = o.value;
                            brk8.height = o.height;
                            exportMsg.speEventDatas.Add(brk8);
                            break;
                        case ExportValueClass.HIT_FLY:
                            var brk2 = new FloatBreakEventData();
                            brk2.sourceHeroGUID = source.guid;
                            brk2.targetHeroGUID = o.target.guid;
                            brk2.speState = (byte)SpeState.HIT_FLY;
                            brk2.duration = o.value;
                            brk2.height = o.height;
                            exportMsg.speEventDatas.Add(brk2);
                            break;
                        case ExportValueClass.NORMAL_HIT:
                            var brk = new FloatBreakEventData();
                            brk.sourceHeroGUID = source.guid;
                            brk.targetHeroGUID = o.target.guid;
                            brk.speState = (byte)SpeState.NORMAL;
                            brk.duration = o.value;
                            // NORMAL_HIT is the only break state that sends the hit animation
                            // resource.
                            brk.hitAniRes = o.hitAniRes;
                            exportMsg.speEventDatas.Add(brk);
                            break;
                        case ExportValueClass.PABODY_HIT:
                            var brk1 = new FloatBreakEventData();
                            brk1.sourceHeroGUID = source.guid;
                            brk1.targetHeroGUID = o.target.guid;
                            brk1.speState = (byte)SpeState.NONE_CONTROLLER_NORMAL;
                            // This state and the down states below send only a duration, with no
                            // height or animation.
                            brk1.duration = o.value;
                            exportMsg.speEventDatas.Add(brk1);
                            break;
                        case ExportValueClass.HIT_DOWN:
                            var brk3 = new FloatBreakEventData();
                            brk3.sourceHeroGUID = source.guid;
                            brk3.targetHeroGUID = o.target.guid;
                            brk3.speState = (byte)SpeState.HIT_DOWN;
                            brk3.duration = o.value;
                            exportMsg.speEventDatas.Add(brk3);
                            break;
                        case ExportValueClass.DOWN_AFTER:
                            var brk4 = new FloatBreakEventData();
                            brk4.sourceHeroGUID = source.guid;
                            brk4.targetHeroGUID = o.target.guid;
                            brk4.speState = (byte)SpeState.AFTER_DOWN;
                            brk4.duration = o.value;
                            exportMsg.speEventDatas.Add(brk4);
                            break;
                        case ExportValueClass.DOWN_BEFORE:
                            var brk5 = new FloatBreakEventData();
                            // Unlike the other break states, DOWN_BEFORE takes its source guid
                            // from the entry rather than from the record.
                            brk5.sourceHeroGUID = o.source.guid;
                            brk5.targetHeroGUID = o.target.guid;
                            brk5.speState = (byte)SpeState.BEFORE_DOWN;
                            brk5.duration = o.value;
                            exportMsg.speEventDatas.Add(brk5);
                            break;
                        case ExportValueClass.BUFF_TREATHP:
                            var hpMsg1 = new HpExportEventData();
                            // Buff healing is sent as a positive delta with its source into the
                            // same hps list.
                            hpMsg1.hpDelta = Mathf.RoundToInt((float)o.value);
                            hpMsg1.sourceHeroGUID = o.source.guid;
                            hpMsg1.targetHeroGUID = o.target.guid;
                            hpMsg1.infType = o.damageType;
                            exportMsg.hps.Add(hpMsg1);
                            break;
                        case ExportValueClass.SKILL_MOVE:
                            // SKILL_MOVE entries must be ExportSkillMoveValue. value is the speed,
                            // and duration, direction and camera sprint come from the subclass.
                            // The direction is copied into a new Vector3.
                            var sbrk = o as ExportSkillMoveValue;
                            var mbrk = new CysaVel.MoveEventData();
                            mbrk.duration = sbrk.duration;
                            mbrk.speed = sbrk.value;
                            mbrk.dir = new UnityEngine.Vector3(sbrk.moveDir.x, sbrk.moveDir.y, sbrk.moveDir.z);
                            mbrk.targetHeroGUID = sbrk.target.guid;
                            mbrk.sourceHeroGUID = source.guid;
                            mbrk.cameraSprint = sbrk.cameraSprint;
                            exportMsg.mvbds.Add(mbrk);
                            break;
                        case ExportValueClass.BUFF_INFLUNCE:
                            var infSbrk = o as ExportBuffInfValue;
                            // For buff influence entries, value holds the factor id and the int
                            // cast truncates it (7.0 gives 7). The amount comes from infVal of
                            // ExportBuffInfValue.
                            var infBr = new BuffFacor();
                            infBr.targetHeroGUID = o.target.guid;
                            infBr.factorId = (int)o.value;
                            infBr.val = infSbrk.infVal;
                            exportMsg.buffFactor.Add(infBr);
                            break;
                        case ExportValueClass.BUFF_INFLUNCE_UNLOAD:
                            var infSbrkUnload = o as ExportBuffInfValue;
                            // Unload entries use the same layout but go into unBuffFactor instead
                            // of buffFactor.
                            var infBrUnload = new BuffFacor();
                            infBrUnload.targetHeroGUID = o.target.guid;
                            infBrUnload.factorId = (int)o.value;
                            infBrUnload.val = infSbrkUnload.infVal;
                            exportMsg.unBuffFactor.Add(infBrUnload);
                            break;
                    }
                }
            }
            return exportMsg;
        }

        /// <summary>
        /// Builds the server check message. It returns null for a record whose only origin is a
        /// buffer. It also returns null when it finds no loaded buff, no summon and no DEMAGE
        /// entry, so a record holding only a SHIELD value yields null. Unloads, deaths, projectors
        /// and non-damage values are not sent here.
        /// </summary>
        public CheckBattleExportData DataToServerModel()
        {
            bool hasdata = false;
            var dataMsg = new CheckBattleExportData();
            var onceOut = new CheckBattleOnceData();
            dataMsg.onceData = onceOut;
            // source is read before the buffer-only return, so it must be set even when null is
            // returned.
            onceOut.guid = source.guid;
            if (onceCast!=null)
            {
                onceOut.skillId = onceCast.owner.modelData.id;
                onceOut.releaseId = onceCast.modelData.id;
            }
            else if (skill!=null)
            {
                onceOut.skillId = skill.modelData.id;
            }
			else if (buffer!=null){
            	return null;
			}
            if (loadBuff.Count>0)
            {
                foreach (var buff in loadBuff)
                {
                    onceOut.loadBuffDatas.Add(buff.DataToServerModel());
                }
                hasdata = true;
            }
            if (summonHeros.Count>0)
            {
                foreach(var k in summonHeros)
                {
                    var guidData = new GuidMappedId();
                    guidData.guid = k.guid;
                    // Each summon is sent as its guid paired with its summon_enemy_id.
                    guidData.id = k.summon_enemy_id;
                    onceOut.summonHeros.Add(guidData);
                    hasdata = true;
                }
            }
            if (attackValues.Count >0)
            {
                foreach(var item in attackValues)
                {
                    CheckExportValue valueData = null;
                    switch(item.exportValClass)
                    {
                        case ExportValueClass.DEMAGE:
                            // Only DEMAGE entries are checked here. The value is sent as the raw
                            // positive double, not the rounded negative delta the client gets, and
                            // damageType is cast to InfSpecialType.
                            valueData = new CheckExportValue();
                            valueData.exportValueType = (int)item.exportValClass;
                            valueData.value = item.value;
                            valueData.sourceGuid = item.source.guid;
                            valueData.targetGuid = item.target.guid;
                            valueData.damageType = (InfSpecialType)item.damageType;
                            hasdata = true;
                            break;
                    }
                    // Entries of any other class leave valueData null and are dropped.
                    if (valueData!=null)
                        onceOut.exportValue.Add(valueData);
                }
            }
            if (hasdata)
            {
                return dataMsg;
            }
            return null;
        }

        /// <summary>
        /// Builds a fuller server-side attribute record from the same lists, narrowing doubles to
        /// float for the server structures. Unlike ExportPropMsgs, it leaves deadActors intact. It
        /// pairs each death with the record's source and leaves out projectors, summons and shield
        /// events.
        /// </summary>
        private LocalAttributeData ExportPropToServerModel()
        {
            var exportMsg = new LocalAttributeData();

            //buff
            foreach (var k in loadBuff)
            {
                exportMsg.loadBuffDatas.Add(k.DataToServerModel());
            }
            foreach (var id in unloadBuff)
            {
                exportMsg.unBuffDataIds.Add(id);
            }
            
            // ExportPropMsgs clears deadActors, so deaths appear here only if this runs before the
            // client conversion.
            foreach (var hero in deadActors)
            {
                DeadExportData deadData = new DeadExportData();
                deadData.sourceGUID = source.guid;
                deadData.deadGUID = hero.guid;
                exportMsg.deads.Add(deadData);
            }

            if (attackValues != null)
            {
                for (int i = 0; i < attackValues.Count; i++)
                {
                    var o = attackValues[i];
                    switch (o.exportValClass)
                    {
                        case ExportValueClass.DEMAGE:
                            var hpMsg = new HpExportData();
                            // Same sign rule as the client: damage becomes a negative rounded
                            // delta, shield below a positive one.
                            hpMsg.hpDelta = -Mathf.RoundToInt((float)o.value);
                            hpMsg.targetGUID = o.target.guid;
                            hpMsg.sourceGUID = o.source.guid;
                            hpMsg.infType = (InfSpecialType)o.damageType;
                            exportMsg.hpDatas.Add(hpMsg);
                            break;
                        case ExportValueClass.SHIELD:
                            var hpMsg5 = new HpExportData();
                            hpMsg5.hpDelta = Mathf.RoundToInt((float)o.value);
                            hpMsg5.targetGUID = o.target.guid;
                            hpMsg5.sourceGUID = o.source.guid;
                            hpMsg5.infType = (InfSpecialType)o.damageType;
                            exportMsg.hpDatas.Add(hpMsg5);
                            break;
                        case ExportValueClass.MP:
                            var mpMsg = new MpExportData();
                            // MP here carries only the target, with no source guid.
                            mpMsg.mpDelta = Mathf.RoundToInt((float)o.value);
                            mpMsg.targetGUID = o.target.guid;
                            exportMsg.mpDatas.Add(mpMsg);
                            break;
                        case ExportValueClass.ANGER:
                            var angerMsg = new AngerExportData();
                            angerMsg.angerDelta = Mathf.RoundToInt((float)o.value);
                            angerMsg.targetGUID = o.target.guid;
                            exportMsg.angerDatas.Add(angerMsg);
                            break;
                        case ExportValueClass.COMBO:
                            break;
                        case ExportValueClass.FLOAT:
                            var brk7 = new FloatBreakData();
                            brk7.sourceGUID = source.guid;
                            brk7.targetGUID = o.target.guid;
                            // Break states use the PB SpeState enum directly instead of a byte,
                            // and duration and height are narrowed to float.
                            brk7.speState = CysaVel.PB.SpeState.FLOAT;
                            brk7.duration = (float)o.value;
                            brk7.height = (float)o.height;
                            exportMsg.floatBreakDatas.Add(brk7);
                            break;
                        case ExportValueClass.FLOAT_BIG:
                            var brk8 = new FloatBreakData();
                            brk8.sourceGUID = source.guid;
                            brk8.targetGUID = o.target.guid;
                            brk8.speState = CysaVel.PB.SpeState.FLOAT_BIG;
                            brk8.duration = (float)o.value;
                            brk8.height = (float)o.height;
                            exportMsg.floatBreakDatas.Add(brk8);
                            break;
                        case ExportValueClass.HIT_FLY:
                            var brk21 = new FloatBreakData();
                            brk21.sourceGUID = source.guid;
                            brk21.targetGUID = o.target.guid;
                            brk21.speState = CysaVel.PB.SpeState.HIT_FLY;
                            brk21.duration = (float)o.value;
                            brk21.height = (float)o.height;
                            exportMsg.floatBreakDatas.Add(brk21);
                            break;
                        case ExportValueClass.NORMAL_HIT:
                            var brk2 = new FloatBreakData();
                            brk2.sourceGUID = source.guid;
                            brk2.targetGUID = o.target.guid;
                            brk2.speState = CysaVel.PB.SpeState.NORMAL;
                            brk2.duration = (float)o.value;
                            // As on the client side, only NORMAL_HIT carries the hit animation
                            // resource.
                            brk2.hitAniRes = o.hitAniRes;
                            exportMsg.floatBreakDatas.Add(brk2);
                            break;
                        case ExportValueClass.PABODY_HIT:
                            var brk = new FloatBreakData();
                            brk.sourceGUID = source.guid;
                            brk.targetGUID = o.target.guid;
                            brk.speState = CysaVel.PB.SpeState.NONE_CONTROLLER_NORMAL;
                            brk.duration = (float)o.value;
                            exportMsg.floatBreakDatas.Add(brk);
                            break;
                        case ExportValueClass.HIT_DOWN:
                            var brk1 = new FloatBreakData();
                            brk1.sourceGUID = source.guid;
                            brk1.targetGUID = o.target.guid;
                            brk1.speState = CysaVel.PB.SpeState.HIT_DOWN;
                            brk1.duration = (float)o.value;
                            exportMsg.floatBreakDatas.Add(brk1);
                            break;
                        case ExportValueClass.DOWN_AFTER:
                            var brk3 = new FloatBreakData();
                            brk3.sourceGUID = source.guid;
                            brk3.targetGUID = o.target.guid;
                            brk3.speState = CysaVel.PB.SpeState.AFTER_DOWN;
                            brk3.duration = (float)o.value;
                            exportMsg.floatBreakDatas.Add(brk3);
                            break;
                        case ExportValueClass.DOWN_BEFORE:
                            var brk4 = new FloatBreakData();
                            brk4.sourceGUID = source.guid;
                            brk4.targetGUID = o.target.guid;
                            brk4.speState = CysaVel.PB.SpeState.BEFORE_DOWN;
                            brk4.duration = (float)o.value;
                            exportMsg.floatBreakDatas.Add(brk4);
                            break;
                        case ExportValueClass.BUFF_TREATHP:
                            var hpMsg1 = new HpExportData();
                            // BUFF_TREATHP here sets no source guid, unlike the client message.
                            hpMsg1.hpDelta = Mathf.RoundToInt((float)o.value);
                            hpMsg1.targetGUID = o.target.guid;
                            hpMsg1.infType = (InfSpecialType)o.damageType;
                            exportMsg.hpDatas.Add(hpMsg1);
                            break;
                        case ExportValueClass.SKILL_MOVE:
                            var sbrk = o as ExportSkillMoveValue;
                            var mbrk = new CysaVel.PB.MoveEventData();
                            mbrk.duration = (float)sbrk.duration;
                            mbrk.speed = (float)sbrk.value;
                            // The direction is copied component by component into a ServerVector3.
                            // cameraSprint is not part of the server move data.
                            mbrk.dir = new ServerVector3();
                            mbrk.dir.vecX = sbrk.moveDir.x;
                            mbrk.dir.vecY = sbrk.moveDir.y;
                            mbrk.dir.vecZ = sbrk.moveDir.z;
                            mbrk.targetGUID = sbrk.target.guid;
                            mbrk.sourceGUID = source.guid;
                            exportMsg.mvbds.Add(mbrk);
                            break;
                        case ExportValueClass.BUFF_INFLUNCE:
                            var infSbrk = o as ExportBuffInfValue;
                            var infBr = new BuffFacorData();
                            infBr.targetGUID = o.target.guid;
                            // As on the client, value is truncated to the factor id and infVal is
                            // narrowed to float.
                            infBr.factorId = (int)o.value;
                            infBr.val = (float)infSbrk.infVal;
                            exportMsg.loadBuffFacors.Add(infBr);
                            break;
                        case ExportValueClass.BUFF_INFLUNCE_UNLOAD:
                            var infSbrkUnload = o as ExportBuffInfValue;
                            var infBrUnload = new BuffFacorData();
                            infBrUnload.targetGUID = o.target.guid;
                            infBrUnload.factorId = (int)o.value;
                            infBrUnload.val = (float)infSbrkUnload.infVal;
                            exportMsg.unBuffFacors.Add(infBrUnload);
                            break;
                    }
                }
            }
            
            return exportMsg;
        }
    }
}
