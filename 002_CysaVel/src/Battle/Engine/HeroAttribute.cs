/*
 * Holds one hero's battle numbers: current hp, mp and anger as plain doubles, most other stats as
 * DataAttribute objects, and the buffInflunces dictionary of float counters keyed by
 * BufferInfluenceType that buffs raise and lower. The constructor that takes an EngineHero pulls
 * the DataAttribute objects from the engine manager's pool and fills them from InputHeroData, and
 * Destroy hands them back, so for non-NPC heroes the two calls must come in pairs. Read-only
 * properties turn the counters into state flags such as CanMove or IsImmunityDamage, and a counter
 * counts as active only while it is above zero. The static LoadInfluence and UnLoadInflunce apply
 * and revert one buff Influence on a target by bumping counters, shifting stats or skill factors,
 * or calling state methods on the EngineHero. Reverting balances only when the caller passes back
 * the total that loading built up. Server setters, in-place base updates and the HeroProp export
 * read and write the same fields between those steps.
 */
using CysaVel;
using CysaVel.PB;
using System;
using System.Collections.Generic;
using UnityEngine;

/*
 * 如何增加一个属性
 * 1 HeroAttribute  增加属性
 * 2 HeroAttribute Spwan战斗属性，new属性，并初始化
 * 3属性增加加载和卸载
 */

namespace Battle.Engine
{
    /// <summary>
    /// Marked serializable, so Unity's serializer can store the public double, bool and int fields.
    /// Unity does not serialize Dictionary, so buffInflunces is never stored that way.
    /// </summary>
    [System.Serializable]
    public class HeroAttribute : ILogicModel
    {
        #region coreValueAttribute
        //------------  核心属性  ------------
        //推荐养成系统使用
        public double hp;                   //生命
        /// <summary>
        /// Upper bound for hp. DoSetHpByServer, DoHpChange and the MAX_BLOOD buff read its value.
        /// It stays null for an NPC built by the EngineHero constructor, so the HP setters then log
        /// an error and return without touching hp.
        /// </summary>
        public DataAttribute maxHp;         //生命上限
        /// <summary>
        /// Clamped by DoAngerChange to the range 0 to maxAnger, and overwritten from InputHeroData
        /// by the constructor and by SimpleUpdateData.
        /// </summary>
        public double anger;                //怒气  战斗内协议传过来的怒气值
        /// <summary>
        /// Only SpwanDataAttribute (when given data) and UpdateBaseAttributeData set this. For the
        /// parameterless constructor or an NPC it stays 0, and DoAngerChange then clamps anger to 0
        /// on every call.
        /// </summary>
        public double maxAnger;             //怒气上限  1000
        /// <summary>
        /// Kept within 0 and maxMp.value by DoMpChange. The constructor and SimpleUpdateData copy
        /// it straight from input with no bound.
        /// </summary>
        public double mp;                   //魔力
        /// <summary>
        /// Upper bound for DoMpChange. Like maxHp, it is null for NPCs, and DoMpChange logs an
        /// error and returns in that case.
        /// </summary>
        public DataAttribute maxMp;         //魔力上限
        // ------------  核心属性  ------------


        public Dictionary<BufferInfluenceType, float> buffInflunces = new Dictionary<BufferInfluenceType, float>();

        //------------  附加属性  ------------
        //所有道具加属性都可以用到的数据
        public DataAttribute attackPhysics;         //物理攻击		
        public DataAttribute attackMagic;			//魔法伤害		
        public DataAttribute defensePhysics;		//物理防御		
        public DataAttribute defenseMagic;			//魔法防御		
        public DataAttribute critRadio;				//暴击率
        /// <summary>
        /// Filled from anicritRadio in the input, returned for AttributeEnum.AntiCriteRate, and
        /// exported as antiCritRate.
        /// </summary>
        public DataAttribute anicritRadio;			//反暴击率
        public DataAttribute critDamageFactor;		//爆伤倍数	
        public DataAttribute withStood;				//格挡率
        /// <summary>
        /// Loaded from the input's blockMitigate and handed out for AttributeEnum.BlockMitigate, so
        /// the names differ across the three places that touch it.
        /// </summary>
        public DataAttribute withStoodSubDamageRadio;//格挡抑制量
        public DataAttribute aniWithStood;          //反格挡率
        public DataAttribute dodgeRadio;			//闪避率	
        public DataAttribute hitRadio;				//命中性	
        public DataAttribute lifeRecover;			//生命恢复	
        public DataAttribute malaRecover;			//魔力恢复
        public DataAttribute angerRecover;          //怒气恢复
        /// <summary>
        /// Backing object for the moveSpeed property. Spawning, Init and returning to the pool use
        /// this field directly, while buffs and the export go through the property; both reach the
        /// same object.
        /// </summary>
        public DataAttribute _moveSpeed;			//移动速度
        /// <summary>
        /// Raised and lowered by DMG_ADD_RADIO buffs and exported as damageAddFactor. Its partner
        /// below takes DMG_SUB_RADIO and goes out as damageSubFactor.
        /// </summary>
        public DataAttribute currentAddDamageRadio;	//当前伤害加成
        public DataAttribute currentSubDamageRadio;	//当前伤害抑制
        /// <summary>
        /// This field and the gender and role damage fields after it get values only through Init
        /// at spawn. UpdateBaseAttributeData, CopyAttributeData and the HeroProp export all leave
        /// them out.
        /// </summary>
        public DataAttribute addWomenDamage;		//对女性增伤
        public DataAttribute subWomenDamage;		//对女性減伤
        public DataAttribute addMenDamage;			//对男性增伤
        public DataAttribute subMenDamage;			//对男性減伤
        public DataAttribute addAttackerDamage;		//对攻击型（战士）增伤
        public DataAttribute subAttackerDamage;		//对攻击型（战士）減伤
        public DataAttribute addControlerDamage;	//对控制型（法师）增伤
        public DataAttribute subControlerDamage;	//对控制型（法师）減伤
        public DataAttribute addAssistDamage;		//对辅助型（辅助）增伤
        public DataAttribute subAssistDamage;		//对辅助型（辅助）減伤
        public DataAttribute addDefenseDamage;		//对防守型（龟）增伤
        public DataAttribute subDefenseDamage;		//对防守型（龟）減伤
        
        // ------------ 英雄属性 ------------
        //角色死亡返还怒气值
        public double deadReturnAnger;
        //武神装备盾牌类型的装备耐久度
        public double shieldWeaponPerdure;
        //免疫类型
        public uint immuneSpeAttackState;
        //是否有武神装备牌
        public bool shieldWeaponHold;
        //武神装备盾牌被破坏
        public bool shieldBreak;
        //免疫被动技能Buffer效果的Buff数量
        public int immunePhyBuffCount;
        //免疫被动技能Buffer效果的Buff数量
        public int immuneMagBuffCount;
        //当前角色被攻击后，如果其身上带有击退效果，角色失去控制点
        public int beAttackOutofController = 0;
        // ------------ 英雄属性 ------------

        protected EngineManager manager;

        /// <summary>
        /// A plain pass-through to _moveSpeed. The setter only swaps the reference; pool
        /// bookkeeping happens in ReSpawn and UnSpwanDataAttribute, which work on the field.
        /// </summary>
        public DataAttribute moveSpeed
        {
            set
            {
                _moveSpeed = value;
            }
            get
            {
                return _moveSpeed;
            }
        }
        #endregion

        /// <summary>
        /// Every counter property below reads through this method. TryGetValue leaves val at 0 when
        /// the key is absent, so a type that was never applied reads the same as one whose loads
        /// were all reverted.
        /// </summary>
        public float GetBufferInflunceTypeVal(BufferInfluenceType type)
        {
            float val = 0.0f;

            buffInflunces.TryGetValue(type, out val);

            return val;
        }

        /// <summary>
        /// Writes each counter as a warning. Nothing in this class removes dictionary entries, so
        /// types that dropped back to 0 still appear.
        /// </summary>
        public void DebugInfVal()
        {
            foreach ( var info in buffInflunces)
            {
                // The logger check runs once per entry; with logging off the loop still walks the
                // whole dictionary but writes nothing.
                if (UnityEngine.Debug.logger.logEnabled)
                    LogFact.Inst().LogWarning("type:"+ info.Key + " val:"+ info.Value);
            }
        }

        #region 提前属性保存
        //不受任何控制 unlock
        public bool IsUnConditinLock
        {
            // True while the UnConditionLock counter is above zero. LoadInfluence adds 1 per
            // application and UnLoadInflunce subtracts the stored total, so two stacked
            // applications keep this true until both are reverted.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.UnConditionLock) > 0;
            }
        }

        //免疫攻击
        public bool IsSimpleMissing
        {
            // SIMPLE_MISSING belongs to the same stacking group as UnConditionLock, with one count
            // per application.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.SIMPLE_MISSING) > 0;
            }
        }

        //吸血比
        public double bloodSucking
        {
            // Sum of the BLOOD_SUCK values of all loaded buffs, widened from float to double. For
            // example, buffs of 0.1 and 0.15 read as about 0.25 after float rounding.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.BLOOD_SUCK);
            }
        }

        //治疗比
        public double treatAddFactor
        {
            // Summed TREAT_FACTOR values of active buffs, 0 when none is loaded.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.TREAT_FACTOR);
            }
        }

        //ok 丢失
        public float missingCount
        {
            // LoadInfluence does not put MISSING into the dictionary; it calls
            // target.ChangeToMissing. Within this class, only the constructor's flag loop writes
            // this key.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.MISSING);
            }
        }

        //ok 免疫增益
        public float immuneBenefitBuffCount
        {
            // Counter for IMMUNE_BENEFIT_BUFF. None of the Load/UnLoad cases in this class touch
            // this key, so it comes from the constructor loop or from outside.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE_BENEFIT_BUFF);
            }
        }

        //ok 免疫减益
        public float immuneHarmfulBuffCount
        {
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE_HARMFUL_BUFF);
            }
        }

        //ok 免疫特殊
        public float immuneSpecialBuffCount
        {
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE_SPECIAL_BUFF);
            }
        }

        //ok 免疫所有
        public float immuneBuffCount
        {
            get
            {
                // The key named IMMUNE__BUFF (double underscore) is what this reads; isImmuneBufff
                // turns it into a flag.
                return GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE__BUFF);
            }
        }

        //ok 冰冻
        public float frozenCount
        {
            // Besides its own flag use, a positive frozen count blocks all three attack checks and
            // CanMove, and makes both IsSimplepaBody and IsSuperPabody true.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.FROZEN);
            }
        }

        //禁止加HP
        public float forbidAddHp
        {
            // Counter raised by the DISADDHP stacking case, one count per application.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.DISADDHP);
            }
        }

        //无敌
        public float invinceNumber
        {
            // Read by Invince, IsImmunityStun and IsImmunityDamage, so an invincible hero also
            // counts as stun-immune.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.INVINCIBLE);
            }
        }

        // ok 禁锢
        public float forbidMoveNumber
        {
            // Any positive value makes CanMove false. The separate FORBIDEACTIVEMOVEMENT counter
            // below has the same effect on CanMove.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.FORBIDEMOVE);
            }
        }

        // ok沉默
        public float silenceNumber
        {
            // Blocks CanSkillAttack and CanUtlAttack but not CanNormalAttack; a silenced hero can
            // still use normal attacks.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.SILENCE);
            }
        }
        // ok 眩晕count (眩晕 和 缴械)
        public float stunNumber
        {
            // LoadInfluence sends STUN to target.ChangeToStun rather than to this dictionary, so
            // this key moves only through that path or the constructor loop.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.STUN);
            }
        }

        //ok 魔法免疫
        public float magicImmunityNumber
        {
            // MAGIC_IMMUNE stacks one count per application and is read by IsMagicImmunity.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.MAGIC_IMMUNE);
            }
        }

        //物理免疫
        public float physicsImmunityNumber
        {
            // Raised both by PHYSICS_IMMUNE itself and by NIHILITY, which adds one here per
            // application.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.PHYSICS_IMMUNE);
            }
        }

        /// <summary>
        /// Only the CLOAKING key counts. FRONT_CLOAKING, FAR_CLOAKING, MAGIC_CLOAKING and
        /// PHYSIC_CLOAKING stack under their own keys, and this property does not read them.
        /// </summary>
        public bool IsCloaking
        {
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.CLOAKING) > 0;
            }
        }

        //免疫眩晕
        public float immunityStunNumber
        {
            // Counter behind IsImmunityStun, which also turns true for invincible or missing
            // heroes.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNITY_STUN);
            }
        }

        //缴械
        public float disarmNumber
        {
            // NIHILITY raises this key directly. A DISARM influence instead goes through
            // target.ChangeToDisarm, so the count here can come from either path.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.DISARM);
            }
        }

        //破防
        public float funkNumber
        {
            // FUNK is loaded through target.ChangeToFunk. Any positive value here blocks every
            // attack check but not CanMove.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.FUNK);
            }
        }

        //皮被抗性大于0，命中的硬直时间为0
        public bool IsSimplepaBody
        {
            // True when passive pabody is active or when the hero is frozen. For example, frozen 1
            // with pabody 0 still returns true.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.PASSITION_PABODY) > 0 || frozenCount > 0;
            }
        }

        //皮被超级抗性大于0，不中硬直
        public bool IsSuperPabody
        {
            // Same freeze rule as IsSimplepaBody, but it checks the SUPER_PABODY key.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.SUPER_PABODY) > 0 || frozenCount > 0;
            }
        }

        //嘲讽
        public float tauntNumber
        {
            // TAUNT is loaded via target.ChangeToTaunt, and none of the state checks in this class
            // read this value.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.TAUNT);
            }
        }

        // ok禁锢主动移动
        public float forbidActiveMoveNumber
        {
            // Any positive value makes CanMove false, same as forbidMoveNumber.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.FORBIDEACTIVEMOVEMENT);
            }
        }

        //使用大招无锁
        public double useBigNoAngleRate
        {
            // Summed rate from all active UseBigNoAngleRate buffs; 0 when none is loaded.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.UseBigNoAngleRate);
            }
        }

        //忽略防御
        public double useSkillNoDefenceRate
        {
            // Summed UseSkillNoDefenceRate values, widened from the stored float.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.UseSkillNoDefenceRate);
            }
        }

        //使用技能不消耗MP
        public double useSkillNoMpRate
        {
            // Summed UseSkillNoMpRate values; like the other rate getters, it returns the raw sum
            // with no cap.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.UseSkillNoMpRate);
            }
        }

        //使用技能无CD
        public double useSkillNoCoolDownRate
        {
            // Summed UseSkillNoCoolDownRate values from active buffs.
            get
            {
                return GetBufferInflunceTypeVal(BufferInfluenceType.UseSkillNoCoolDownRate);
            }
        }


        //额外物攻对男
        public double extraAtkForMale
        {
            get
            {
                // Summed ExtraAtkForMale values. Like every rate key, it is added by
                // infValue.value on load and reduced by the caller's total on unload.
                return GetBufferInflunceTypeVal(BufferInfluenceType.ExtraAtkForMale);
            }
        }


        //额外增伤对男
        public double extraAddDamageForMale
        {
            get
            {
                // Summed ExtraAddDamageForMale values from active buffs.
                return GetBufferInflunceTypeVal(BufferInfluenceType.ExtraAddDamageForMale);
            }
        }

        //技能描述MP消耗比例
        public double UseSkillDescMpRate
        {
            get
            {
                // Summed UseSkillDescMpRate values from active buffs.
                return GetBufferInflunceTypeVal(BufferInfluenceType.UseSkillDescMpRate);
            }
        }

        #endregion
        #region hero state


        /// <summary>
        /// Allowed only when all six counters are at or below zero. Disarm blocks this check and
        /// silence does not, so silence 1 with everything else 0 still returns true.
        /// </summary>
        public bool CanNormalAttack
        {
            get
            {
                return
                    stunNumber <= 0 && disarmNumber <= 0 && missingCount <= 0 && frozenCount <= 0 && funkNumber <= 0 && beAttackOutofController <= 0;
            }
        }

        /// <summary>
        /// Same checks as CanNormalAttack, except silence replaces disarm, so a disarmed but
        /// unsilenced hero can still use skills.
        /// </summary>
        public bool CanSkillAttack
        {
            get
            {
                return
                    stunNumber <= 0 && silenceNumber <= 0 && missingCount <= 0 && frozenCount <= 0 && funkNumber <= 0 && beAttackOutofController <= 0;
            }
        }

        /// <summary>
        /// Uses exactly the same conditions as CanSkillAttack; the two answer alike for every
        /// counter state.
        /// </summary>
        public bool CanUtlAttack
        {
            get
            {
                return
                    stunNumber <= 0 && silenceNumber <= 0 && missingCount <= 0 && frozenCount <= 0 && funkNumber <= 0 && beAttackOutofController <= 0;
            }
        }

        //ok
        public bool isMissing
        {
            // True for any positive MISSING count. A missing hero also fails the attack and move
            // checks and counts as immune to stun and damage.
            get
            {
                return missingCount > 0;
            }
        }

        // ok免疫增益buff
        public bool isImmuneBenefitBuff
        {
            get
            {
                // True for any positive IMMUNE_BENEFIT_BUFF count.
                return immuneBenefitBuffCount > 0;
            }
        }

        // ok免疫减益buff
        public bool isImmuneHarmfulBuff
        {
            get
            {
                // True for any positive IMMUNE_HARMFUL_BUFF count.
                return immuneHarmfulBuffCount > 0;
            }
        }

        // ok 免疫特殊
        public bool isImmuneSpecialBufff
        {
            get
            {
                // True for any positive IMMUNE_SPECIAL_BUFF count.
                return immuneSpecialBuffCount > 0;
            }
        }
        // ok免疫所有buff
        public bool isImmuneBufff
        {
            get
            {
                // True for any positive IMMUNE__BUFF count.
                return immuneBuffCount > 0;
            }
        }

        public bool Invince
        {
            get
            {
                // True for any positive INVINCIBLE count.
                return invinceNumber > 0;
            }
        }

        /// <summary>
        /// Reads the int field immunePhyBuffCount, not the dictionary. Nothing in this class
        /// assigns that field after construction, so its value comes from outside.
        /// </summary>
        public bool ImmnunePhyBuff
        {
            get
            {
                return immunePhyBuffCount > 0;
            }
        }

        /// <summary>
        /// Reads the int field immuneMagBuffCount in the same way as ImmnunePhyBuff.
        /// </summary>
        public bool ImmuneMagBuff
        {
            get
            {
                return immuneMagBuffCount > 0;
            }
        }

        /// <summary>
        /// Blocked by either move-ban counter, stun, missing, frozen, or a positive
        /// beAttackOutofController. Silence, disarm, funk and taunt do not stop movement here.
        /// </summary>
        public bool CanMove
        {
            get
            {
                return forbidMoveNumber <= 0 && forbidActiveMoveNumber <= 0 && stunNumber <= 0 && missingCount <= 0 && frozenCount <= 0 && beAttackOutofController <= 0;
            }
        }

        #endregion
        #region hero can pass skill interference
        //ok
        public bool IsMagicImmunity
        {
            get
            {
                // True for any positive MAGIC_IMMUNE count.
                return magicImmunityNumber > 0;
            }
        }

        //ok
        public bool IsPhysicsImmunity
        {
            get
            {
                // True for any positive physics immunity count, which includes counts added by
                // NIHILITY.
                return physicsImmunityNumber > 0;
            }
        }

        //ok 眩晕或者缴械
        public bool IsImmunityStun
        {
            // Invincible and missing heroes count as stun-immune even without an IMMUNITY_STUN
            // buff.
            get
            {
                //冰冻石化当时为眩晕状态，但是是无法打断
                return (immunityStunNumber > 0 || invinceNumber > 0 || missingCount > 0);
            }
        }

        //免疫伤害
        public bool IsImmunityDamage
        {
            // Only invincibility and missing are checked. The IMMUNE_DAMAGE and SIMPLE_MISSING
            // keys are not read here.
            get
            {
                return (invinceNumber > 0 || missingCount > 0);
            }
        }

        //外界能否打断技能
        //眩晕,缴械,或者受到外界以下控制效果
        public bool IsOutOfController
        {
            // Only stun or missing makes this true; frozen, silence and disarm do not.
            get
            {
                return
                    stunNumber > 0 ||
                    missingCount > 0;
            }
        }


        #endregion

        #region deal attrbitue


        /// <summary>
        /// Creates the entry at 0 on first use and then adds. The double is narrowed to float, so
        /// applying 1 twice leaves 2.
        /// </summary>
        public void AddInflunceTypeVal(BufferInfluenceType type, double val)
        {
            if (!buffInflunces.ContainsKey(type))
                buffInflunces[type] = 0;
            buffInflunces[type] += (float)val;
        }

        /// <summary>
        /// An absent key is left alone, so this never creates entries. Otherwise it subtracts with
        /// no floor. A counter at 1 minus 2 becomes -1, and every "&gt; 0" check stays false until
        /// loads bring it above zero again.
        /// </summary>
        public void DescInflunceTypeVal(BufferInfluenceType type, double val)
        {
            if (!buffInflunces.ContainsKey(type))
                return ;

            buffInflunces[type] -= (float)val;
        }


        /// <summary>
        /// With manager still null, ReSpawn builds plain new DataAttribute objects, and passing
        /// null data skips all Init calls. Stats keep DataAttribute's defaults, while hp, mp, anger
        /// and maxAnger stay 0.
        /// </summary>
        public HeroAttribute()
        {
            SpwanDataAttribute(null);
        }

        public HeroAttribute(EngineHero target, InputData.InputHeroData data)
        {
            // manager must be set before SpwanDataAttribute runs, because ReSpawn uses it to reach
            // the object pool.
            manager = target.manager;

            // NPCs stop here, so every DataAttribute field stays null, the shield fields keep
            // their defaults and no flags are loaded. Destroy skips NPCs for the same reason.
            if (target.objType == ObjType.NPC)
                return;

            SpwanDataAttribute(data);

            // shieldWeaponHold mirrors whether the input durability is positive; 0 or a negative
            // value leaves it false.
            shieldWeaponPerdure = data.shieldWeaponPerdure;
            if (shieldWeaponPerdure > 0)
                shieldWeaponHold = true;
            else
                shieldWeaponHold = false;

            // Copied from the input unchanged; nothing else in this class reads it.
            immuneSpeAttackState = data.immuneSpeAttackState;

            // Probes type ids 0 through 127. Each type the input reports sets its counter to
            // exactly 1 (assigning, not adding), so ids above 127 are never loaded this way.
            for (int i = 0; i < 128; i++)
            {
                if (data.buffInflunceUtil.HasInfType((BufferInfluenceType)i))
                    buffInflunces[(BufferInfluenceType)i] = 1;
            }
        }

        /// <summary>
        /// Takes the field by ref so it can replace the field itself. With a manager, the current
        /// object goes back to the pool and a fresh one comes out.
        /// </summary>
        void ReSpawn(ref DataAttribute param)
        {

            if (null != manager)
            {
                // Skips the return on first spawn, when the field is still null and there is
                // nothing to hand back.
                if (null != param)
                    manager.poolUtil.UnSpwan(ref param);
                param = manager.poolUtil.Spwan<DataAttribute>();
            }

            // Covers a missing manager and a pool that hands back null, so the field is never left
            // null after this call.
            if (null == param)
                param = new DataAttribute();
        }


        /// <summary>
        /// Gives every stat field a fresh object first, and only then loads numbers, so each Init
        /// call below works on the newly spawned instance.
        /// </summary>
        void SpwanDataAttribute(InputData.InputHeroData data)
        {
            ReSpawn(ref maxHp);
            ReSpawn(ref maxMp);
            ReSpawn(ref attackPhysics);
            ReSpawn(ref attackMagic);
            ReSpawn(ref defensePhysics);
            ReSpawn(ref defenseMagic);
            ReSpawn(ref critRadio);
            ReSpawn(ref anicritRadio);
            ReSpawn(ref critDamageFactor);
            ReSpawn(ref withStood);
            ReSpawn(ref aniWithStood);
            ReSpawn(ref withStoodSubDamageRadio);
            ReSpawn(ref dodgeRadio);
            ReSpawn(ref hitRadio);
            ReSpawn(ref lifeRecover);
            ReSpawn(ref malaRecover);
            ReSpawn(ref angerRecover);
            ReSpawn(ref _moveSpeed);
            ReSpawn(ref currentAddDamageRadio);
            ReSpawn(ref currentSubDamageRadio);
            ReSpawn(ref addWomenDamage);
            ReSpawn(ref subWomenDamage);
            ReSpawn(ref addMenDamage);
            ReSpawn(ref subMenDamage);
            ReSpawn(ref addAttackerDamage);
            ReSpawn(ref subAttackerDamage);
            ReSpawn(ref addControlerDamage);
            ReSpawn(ref subControlerDamage);
            ReSpawn(ref addAssistDamage);
            ReSpawn(ref subAssistDamage);
            ReSpawn(ref addDefenseDamage);
            ReSpawn(ref subDefenseDamage);

            // With null data, the fields exist but hold only DataAttribute's defaults, and hp, mp,
            // anger, maxAnger and deadReturnAnger are left unchanged.
            if (data != null)
            {
                this.hp = data.hp;
                this.mp = data.mp;
                this.anger = data.anger;
                // The anger cap is fixed at 1000 whatever the input says.
                this.maxAnger = 1000;
                this.deadReturnAnger = data.deadReturnAnger;

                // Init takes the input's attribute values. Later refreshes go through ResetBaseVal
                // on these same objects instead of spawning new ones.
                this.maxHp.Init(data.maxhp);
                this.maxMp.Init(data.maxmp);
                this.attackPhysics.Init(data.attackPhy);
                this.attackMagic.Init(data.attackMagic);
                this.defensePhysics.Init(data.phyDef);
                this.defenseMagic.Init(data.magDef);
                this.critRadio.Init(data.critRadio);
                this.anicritRadio.Init(data.anicritRadio);
                this.critDamageFactor.Init(data.critFactor);
                this.withStood.Init(data.withStood);
                this.aniWithStood.Init(data.aniWithStood);
                this.withStoodSubDamageRadio.Init(data.blockMitigate);
                this.dodgeRadio.Init(data.dodgeRadio);
                this.hitRadio.Init(data.hitRadio);
                this.lifeRecover.Init(data.lifeRecover);
                this.malaRecover.Init(data.malaRecover);
                this.angerRecover.Init(data.angerRecover);
                this._moveSpeed.Init(data.moveSpeed);
                this.currentAddDamageRadio.Init(data.currentAddDamageRadio);
                this.currentSubDamageRadio.Init(data.currentSubDamageRadio);
                this.addWomenDamage.Init(data.addWomenDamage);                  //对女性增伤
                this.subWomenDamage.Init(data.subWomenDamage);                  //对女性減伤
                this.addMenDamage.Init(data.addMenDamage);                      //对男性增伤
                this.subMenDamage.Init(data.subMenDamage);                      //对男性減伤
                this.addAttackerDamage.Init(data.addAttackerDamage);            //对攻击型（战士）增伤
                this.subAttackerDamage.Init(data.subAttackerDamage);            //对攻击型（战士）減伤
                this.addControlerDamage.Init(data.addControlerDamage);          //对控制型（法师）增伤
                this.subControlerDamage.Init(data.subControlerDamage);          //对控制型（法师）減伤
                this.addAssistDamage.Init(data.addAssistDamage);                //对辅助型（辅助）增伤
                this.subAssistDamage.Init(data.subAssistDamage);                //对辅助型（辅助）減伤
                this.addDefenseDamage.Init(data.addDefenseDamage);              //对防守型（龟）增伤
                this.subDefenseDamage.Init(data.subDefenseDamage);              //对防守型（龟）減伤
            }
        }

        /// <summary>
        /// Returns each pooled field spawned by SpwanDataAttribute. It calls manager.poolUtil
        /// directly, so it requires a manager.
        /// </summary>
        void UnSpwanDataAttribute()
        {
            manager.poolUtil.UnSpwan(ref maxHp);
            manager.poolUtil.UnSpwan(ref maxMp);
            manager.poolUtil.UnSpwan(ref attackPhysics);
            manager.poolUtil.UnSpwan(ref attackMagic);
            manager.poolUtil.UnSpwan(ref defensePhysics);
            manager.poolUtil.UnSpwan(ref defenseMagic);
            manager.poolUtil.UnSpwan(ref critRadio);
            manager.poolUtil.UnSpwan(ref anicritRadio);
            manager.poolUtil.UnSpwan(ref critDamageFactor);
            manager.poolUtil.UnSpwan(ref withStood);
            manager.poolUtil.UnSpwan(ref aniWithStood);
            manager.poolUtil.UnSpwan(ref withStoodSubDamageRadio);
            manager.poolUtil.UnSpwan(ref dodgeRadio);
            manager.poolUtil.UnSpwan(ref hitRadio);
            manager.poolUtil.UnSpwan(ref lifeRecover);
            manager.poolUtil.UnSpwan(ref malaRecover);
            manager.poolUtil.UnSpwan(ref angerRecover);
            manager.poolUtil.UnSpwan(ref _moveSpeed);
            manager.poolUtil.UnSpwan(ref currentAddDamageRadio);
            manager.poolUtil.UnSpwan(ref currentSubDamageRadio);
            manager.poolUtil.UnSpwan(ref addWomenDamage);
            manager.poolUtil.UnSpwan(ref subWomenDamage);
            manager.poolUtil.UnSpwan(ref addMenDamage);
            manager.poolUtil.UnSpwan(ref subMenDamage);
            manager.poolUtil.UnSpwan(ref addAttackerDamage);
            manager.poolUtil.UnSpwan(ref subAttackerDamage);
            manager.poolUtil.UnSpwan(ref addControlerDamage);
            manager.poolUtil.UnSpwan(ref subControlerDamage);
            manager.poolUtil.UnSpwan(ref addAssistDamage);
            manager.poolUtil.UnSpwan(ref subAssistDamage);
            manager.poolUtil.UnSpwan(ref addDefenseDamage);
            manager.poolUtil.UnSpwan(ref subDefenseDamage);
        }

        /// <summary>
        /// Call only on instances built through the EngineHero constructor, since the return path
        /// dereferences manager. NPCs are skipped because their fields were never spawned.
        /// </summary>
        public void Destroy(EngineHero target)
        {

            if (target.objType == ObjType.NPC)
                return;

            UnSpwanDataAttribute();
        }

        /// <summary>
        /// Replaces base values in place on the existing objects. maxHp and the four attack and
        /// defense stats pass their four input components separately, while the other stats pass
        /// the whole input value. The gender and role damage fields are not touched.
        /// </summary>
        private void UpdateBaseAttributeData(InputData.InputHeroData data)
        {
            // hp is copied before maxHp is reset, and neither step clamps it, so an hp above the
            // new maximum stays above it until an HP setter runs.
            this.hp = data.hp;

            this.maxHp.ResetBaseVal(data.maxhp.BaseValue, data.maxhp.PercentValue, data.maxhp.RideExtraValue, data.maxhp.ExtraValue);
            this.mp = data.mp;
            this.maxMp.ResetBaseVal(data.maxmp);
            this.anger = data.anger;
            // The anger cap is reapplied as the fixed 1000, not taken from the input.
            this.maxAnger = 1000;
            this.deadReturnAnger = data.deadReturnAnger;
            this.attackPhysics.ResetBaseVal(data.attackPhy.BaseValue, data.attackPhy.PercentValue, data.attackPhy.RideExtraValue, data.attackPhy.ExtraValue);
            this.attackMagic.ResetBaseVal(data.attackMagic.BaseValue, data.attackMagic.PercentValue, data.attackMagic.RideExtraValue, data.attackMagic.ExtraValue);
            this.defensePhysics.ResetBaseVal(data.phyDef.BaseValue, data.phyDef.PercentValue, data.phyDef.RideExtraValue, data.phyDef.ExtraValue);
            this.defenseMagic.ResetBaseVal(data.magDef.BaseValue, data.magDef.PercentValue, data.magDef.RideExtraValue, data.magDef.ExtraValue);
            this.critRadio.ResetBaseVal(data.critRadio);
            this.anicritRadio.ResetBaseVal(data.anicritRadio);
            this.critDamageFactor.ResetBaseVal(data.critFactor);
            this.withStood.ResetBaseVal(data.withStood);
            this.aniWithStood.ResetBaseVal(data.aniWithStood);
            this.withStoodSubDamageRadio.ResetBaseVal(data.blockMitigate);
            this.dodgeRadio.ResetBaseVal(data.dodgeRadio);
            this.hitRadio.ResetBaseVal(data.hitRadio);


            this.lifeRecover.ResetBaseVal(data.lifeRecover);
            this.malaRecover.ResetBaseVal(data.malaRecover);
            this.angerRecover.ResetBaseVal(data.angerRecover);
            this.moveSpeed.ResetBaseVal(data.moveSpeed);
            this.currentAddDamageRadio.ResetBaseVal(data.currentAddDamageRadio);
            this.currentSubDamageRadio.ResetBaseVal(data.currentSubDamageRadio);
        }

        /// <summary>
        /// Uses the other hero's current value as this hero's new base. For example, if the
        /// source's attackPhysics.value is 1200, this hero's base becomes 1200. hp, mp, anger,
        /// maxHp, maxMp and the gender and role damage fields are not copied.
        /// </summary>
        public void CopyAttributeData(HeroAttribute data)
        {
            this.deadReturnAnger = data.deadReturnAnger;

            this.attackPhysics.ResetBaseVal(data.attackPhysics.value);
            this.attackMagic.ResetBaseVal(data.attackMagic.value);
            this.defensePhysics.ResetBaseVal(data.defensePhysics.value);
            this.defenseMagic.ResetBaseVal(data.defenseMagic.value);
            this.critRadio.ResetBaseVal(data.critRadio.value);
            this.anicritRadio.ResetBaseVal(data.anicritRadio.value);
            this.critDamageFactor.ResetBaseVal(data.critDamageFactor.value);
            this.withStood.ResetBaseVal(data.withStood.value);
            this.aniWithStood.ResetBaseVal(data.aniWithStood.value);
            this.withStoodSubDamageRadio.ResetBaseVal(data.withStoodSubDamageRadio.value);
            this.dodgeRadio.ResetBaseVal(data.dodgeRadio.value);
            this.hitRadio.ResetBaseVal(data.hitRadio.value);


            this.lifeRecover.ResetBaseVal(data.lifeRecover.value);
            this.malaRecover.ResetBaseVal(data.malaRecover.value);
            this.angerRecover.ResetBaseVal(data.angerRecover.value);
            this.moveSpeed.ResetBaseVal(data.moveSpeed.value);
            this.currentAddDamageRadio.ResetBaseVal(data.currentAddDamageRadio.value);
            this.currentSubDamageRadio.ResetBaseVal(data.currentSubDamageRadio.value);
        }

        /// <summary>
        /// Internal entry point for a server refresh. It only reapplies base stats through
        /// UpdateBaseAttributeData and leaves buff counters and pooled objects as they are.
        /// </summary>
        internal void SimpleUpdateData(InputData.InputHeroData data)
        {
            //更新基本属性
            UpdateBaseAttributeData(data);
        }

        #endregion

        /// <summary>
        /// Has no body; calling it changes no state.
        /// </summary>
        public void OrderUpdate()
        {


        }

        /// <summary>
        /// Stores the value with no null check and no clamp, so it works even on an NPC whose maxHp
        /// is null.
        /// </summary>
        public void DoChampionsSetHpByServer(double val)
        {
            this.hp = val;
        }

        /// <summary>
        /// Caps at maxHp.value but sets no lower bound. With maxHp 800, an input of 950 stores 800,
        /// while -5 is stored as -5.
        /// </summary>
        public void DoSetHpByServer(double val)
        {
            if (maxHp == null)
            {
                LogFact.Inst().LogError("error! maxHp==null!");
                return;
            }

            if (val < maxHp.value)
                this.hp = val;
            else
                this.hp = maxHp.value;
        }

        /// <summary>
        /// Rounds the delta to an int first, and Mathf.RoundToInt sends .5 to the even neighbour,
        /// so 2.5 adds 2. Then it clamps to 0..maxHp through float. For example, hp 500 with delta
        /// -120.6 becomes 379, and hp 50 with -80 becomes 0.
        /// </summary>
        public void DoHpChange(double val)
        {
            if (maxHp == null)
            {
                LogFact.Inst().LogError("error! maxHp==null!");
                return;
            }
            // The float casts mean hp values beyond about 16.7 million can no longer hold every
            // integer exactly.
            this.hp = Mathf.Clamp((float)(this.hp + Mathf.RoundToInt((float)val)), 0f, (float)maxHp.value);
        }

        public void DoAngerChange(double val)
        {
            // Same round-then-clamp as DoHpChange, with maxAnger as the cap. Anger 990 plus 25
            // gives 1000, and with maxAnger still 0 the result is always 0.
            this.anger = Mathf.Clamp((float)(this.anger + Mathf.RoundToInt((float)val)), 0f, (float)this.maxAnger);
        }

        public void DoMpChange(double val)
        {
            if (maxMp == null)
            {
                LogFact.Inst().LogError("error! maxMp==null!");
                return;
            }
            // Same rounding and 0..maxMp clamp as DoHpChange, applied to mp.
            mp = Mathf.Clamp((float)(mp + Mathf.RoundToInt((float)val)), 0f, (float)maxMp.value);
        }

        //newFramesUpdate
        public void DynamicUpdateAttribtue()
        {

        }




        //==============================
        //user for recommend system
        public double GetPropValue(DictHeroAttrTypeEnum propId)
        {
            // Hp maps to maxHp, not current hp, while Anger maps to current anger. Any id not
            // listed returns 0.
            switch (propId)
            {
                case DictHeroAttrTypeEnum.PhysicsAttack:
                    return this.attackPhysics.value;
                case DictHeroAttrTypeEnum.MagicAttack:
                    return this.attackMagic.value;
                case DictHeroAttrTypeEnum.PhysicsDefence:
                    return this.defensePhysics.value;
                case DictHeroAttrTypeEnum.MagicDefence:
                    return this.defenseMagic.value;
                case DictHeroAttrTypeEnum.Hp:
                    // maxHp alone is narrowed to float before being widened back to double, so
                    // large values can lose precision.
                    return (float)this.maxHp.value;
                case DictHeroAttrTypeEnum.CriteRate:
                    return this.critRadio.value;
                case DictHeroAttrTypeEnum.CriteDamage:
                    return this.critDamageFactor.value;
                case DictHeroAttrTypeEnum.AccuRate:
                    return this.hitRadio.value;
                case DictHeroAttrTypeEnum.DodgeRate:
                    return this.dodgeRadio.value;
                case DictHeroAttrTypeEnum.BlockRate:
                    return this.withStood.value;
                case DictHeroAttrTypeEnum.HpRecover:
                    return this.lifeRecover.value;
                case DictHeroAttrTypeEnum.Anger:
                    return this.anger;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// 配合AttibuteModifyer
        /// </summary>
        public DataAttribute GetProByAttributeEnum(AttributeEnum atr)
        {
            // Returns the live DataAttribute, so changes made through the result alter this hero's
            // stat. Any enum value not listed leaves the result null, and callers must check for
            // that.
            DataAttribute property = null;
            switch (atr)
            {
                case AttributeEnum.PhysicsAttack://物攻
                    property = this.attackPhysics;
                    break;
                case AttributeEnum.MagicAttack://法攻
                    property = this.attackMagic;
                    break;
                case AttributeEnum.PhysicsDefence://物防
                    property = this.defensePhysics;
                    break;
                case AttributeEnum.MagicDefence://法防
                    property = this.defenseMagic;
                    break;
                case AttributeEnum.CriteRate://暴击
                    property = this.critRadio;
                    break;
                case AttributeEnum.AntiCriteRate://反暴击
                    property = this.anicritRadio;
                    break;
                case AttributeEnum.CriteDamage://暴伤
                    property = this.critDamageFactor;
                    break;
                case AttributeEnum.BlockRate://格挡
                    property = this.withStood;
                    break;
                case AttributeEnum.AntiBlockRate://反格挡
                    property = this.aniWithStood;
                    break;
                case AttributeEnum.BlockMitigate://格挡抑制
                    property = this.withStoodSubDamageRadio;
                    break;
                case AttributeEnum.AccuRate://命中
                    property = this.hitRadio;
                    break;
                case AttributeEnum.DodgeRate://闪避
                    property = this.dodgeRadio;
                    break;
                case AttributeEnum.DamageRate://伤害加深
                    property = this.currentAddDamageRadio;
                    break;
                case AttributeEnum.Mitigate://伤害抑制
                    property = this.currentSubDamageRadio;
                    break;
                case AttributeEnum.Speed://速度
                    // The property returns the same object as _moveSpeed.
                    property = this.moveSpeed;
                    break;
                case AttributeEnum.HpRecover://回血
                    property = this.lifeRecover;
                    break;
            }
            return property;
        }


        /// <summary>
        /// Has no body; calling it changes no state.
        /// </summary>
        public void Ready()
        {

        }

        /// <summary>
        /// Has no body; it leaves buffInflunces and all pooled objects untouched.
        /// </summary>
        public void Clear()
        {

        }



        #region 加载和卸载Influence

        /// <summary>
        /// 加载技能影响接口  加载buff分加载技能buff，可替换技能ICON等由target处理其他使用String替换为常量
        /// </summary>
        public static void LoadInfluence(EngineHero source, EngineHero target, Influence inf, InfluenceValues infValue, bool add2Hero = true)
        {
            // Dispatches on the influence type. Each case either bumps a counter in target's
            // buffInflunces, shifts a DataAttribute, changes skill factors or levels, or calls a
            // state method on target. UnLoadInflunce must receive the matching type to revert it.
            BufferInfluenceType type = inf.type;
            switch (type)
            {
                // Stacking flags. Each application forces value to 1, raises totalValue by one and
                // adds 1 to the counter. Three applications leave totalValue 3 and counter 3, and
                // UnLoadInflunce with totalValue 3 takes the counter back to 0.
                case BufferInfluenceType.FORBIDEMOVE:
                case BufferInfluenceType.MAGIC_IMMUNE: //魔免 old
                case BufferInfluenceType.PHYSICS_IMMUNE:
                case BufferInfluenceType.CLOAKING://隐身//狙击
                case BufferInfluenceType.SILENCE:
                case BufferInfluenceType.INVINCIBLE:
                case BufferInfluenceType.DISADDHP:
                case BufferInfluenceType.IMMUNITY_STUN:
                case BufferInfluenceType.PASSITION_PABODY://被动皮被
                case BufferInfluenceType.FORBIDEACTIVEMOVEMENT:
                case BufferInfluenceType.FRONT_CLOAKING:    //玛修 前无敌
                case BufferInfluenceType.FAR_CLOAKING:      //玛修 远无敌
                case BufferInfluenceType.MAGIC_CLOAKING:    //亚历山大 魔法无敌
                case BufferInfluenceType.PHYSIC_CLOAKING:    //亚历山大 物理无敌
                case BufferInfluenceType.FROZEN:    //冰冻
                case BufferInfluenceType.UnConditionLock:       //不受任何控制lock
                case BufferInfluenceType.IMMUNE_DAMAGE:         //免疫伤害
                case BufferInfluenceType.SIMPLE_MISSING:         //免疫伤害
                case BufferInfluenceType.SUPER_PABODY://超级被动皮被
                case BufferInfluenceType.INVICIBLE_ZHANSHA://战啥无敌
                    {
                        infValue.value = 1;
                        infValue.totalValue++;
                        target.heroAttribtueManager.AddInflunceTypeVal(type, 1);
                    }

                    break;
                // Rate keys add infValue.value as is and leave totalValue alone, so whoever later
                // calls UnLoadInflunce must supply the amount that was added.
                case BufferInfluenceType.BLOOD_SUCK://吸血
                case BufferInfluenceType.TREAT_FACTOR:
                case BufferInfluenceType.UseBigNoAngleRate:
                case BufferInfluenceType.UseSkillNoDefenceRate:
                case BufferInfluenceType.UseSkillNoMpRate:
                case BufferInfluenceType.UseSkillNoCoolDownRate:
                case BufferInfluenceType.ExtraAtkForMale:
                case BufferInfluenceType.ExtraAddDamageForMale:
                case BufferInfluenceType.UseSkillDescMpRate:
                case BufferInfluenceType.ControlTimeRate:
                case BufferInfluenceType.INVICIBLE_DEAD:
                    {
                        target.heroAttribtueManager.AddInflunceTypeVal(type, infValue.value);
                    }
                    break;
                // Needs a "skillID" parameter naming a skill the target owns; otherwise nothing
                // changes. int.Parse throws FormatException if the parameter is not a whole
                // number.
                case BufferInfluenceType.SKILL_COOLDOWN_FACTOR:
                    {
                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].CoolDownFactor += infValue.value;
                            }
                        }
                    }
                    break;

                // Same skill lookup as SKILL_COOLDOWN_FACTOR, but it adds to CoolDownExtendValue
                // instead.
                case BufferInfluenceType.SKILL_COOLDOWN_VALUE:   //技能无CD
                    {
                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].CoolDownExtendValue += infValue.value;
                            }
                        }
                    }
                    break;

                // Only skills whose kind is AttackSkill get the value added to SkillTimeFactor;
                // ultra and passive skills keep theirs.
                case BufferInfluenceType.ATTACK_SPEED:          //普攻加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.AttackSkill)
                            {
                                skill.Value.SkillTimeFactor += infValue.value;
                            }
                        }
                    }
                    break;

                // Changes UltraSkill and PassitiveSkill kinds and leaves AttackSkill alone, the
                // reverse of ATTACK_SPEED.
                case BufferInfluenceType.SKILL_SPEED:      //技能加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.UltraSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.PassitiveSkill)
                            {
                                skill.Value.SkillTimeFactor += infValue.value;
                            }
                        }
                    }
                    break;

                // Covers all three skill kinds at once. Loading both ATTACK_SPEED and this type
                // adds to attack skills twice.
                case BufferInfluenceType.ATTACK_AND_SKILL_SPEED:      // 普攻 & 技能加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.UltraSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.PassitiveSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.AttackSkill)
                            {
                                skill.Value.SkillTimeFactor += infValue.value;
                            }
                        }
                    }
                    break;

                // This case and ATTACK_RANGE match the type but leave the target unchanged.
                case BufferInfluenceType.FUNERAL://致命一击
                    {
                    }
                    break;

                case BufferInfluenceType.ATTACK_RANGE://攻击范围 v1.1.0
                    {
                        //-----------  未实现功能 不实现  ------------
                    }
                    break;


                // These control states go through EngineHero methods instead of the dictionary, so
                // the counter properties here do not see them unless those methods write the same
                // keys.
                case BufferInfluenceType.LOST://失去行动力
                    {
                        target.ChangeToLost();
                    }
                    break;

                case BufferInfluenceType.TAUNT://嘲讽
                    {
                        // The only case that uses source; the taunting hero is handed to the
                        // target.
                        target.ChangeToTaunt(source);
                    }
                    break;

                case BufferInfluenceType.STUN://眩晕
                    {
                        target.ChangeToStun();
                    }
                    break;
                case BufferInfluenceType.MISSING://丢失
                    {
                        target.ChangeToMissing();
                    }
                    break;

                // Every stat case below follows this pattern. A percent influence goes to
                // AddHeroRate and a flat one to AddHeroIncrement, with effectCareer and add2Hero
                // passed through unchanged.
                case BufferInfluenceType.ARMOR:  //物理防御
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.defensePhysics.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.defensePhysics.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.MOVE_SPEED://速度 v1.1.0
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.moveSpeed.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.moveSpeed.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.PHYSICS_POWER://物理攻击
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.attackPhysics.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.attackPhysics.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.MAGIC_POWER://魔法攻击
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.attackMagic.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.attackMagic.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                // Magic and physical crit both feed the single critRadio stat, so loading both
                // stacks onto one value.
                case BufferInfluenceType.MAGIC_CRIT://暴击
                case BufferInfluenceType.PHYSICS_CRIT:
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.critRadio.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.critRadio.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.WWITH_STOOD://格挡
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.withStood.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.withStood.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                // Both hit-rate types feed hitRadio, just as both crit types feed critRadio.
                case BufferInfluenceType.ATTACK_HIT_RATE:// 命中率
                case BufferInfluenceType.MAGIC_HIT_RATE:
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.hitRadio.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.hitRadio.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.MAGIC_DEFENCE:  //魔法防御
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.defenseMagic.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.defenseMagic.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                // Shield types cause no change in this method.
                case BufferInfluenceType.PHYSICS_SHIELD://物理护盾
                case BufferInfluenceType.MAGIC_SHIELD:
                case BufferInfluenceType.LIGHTLESS_SHIELD://光环 v1.1.0
                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                    {
                    }
                    break;

                // Counts under the PHYSICS_IMMUNE and DISARM keys, not its own. Each application
                // raises physicsImmunityNumber and disarmNumber by one, which also blocks normal
                // attacks.
                case BufferInfluenceType.NIHILITY://虚无
                    {
                        infValue.value = 1;
                        infValue.totalValue++;
                        target.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.PHYSICS_IMMUNE, 1);
                        target.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.DISARM, 1);
                    }
                    break;

                case BufferInfluenceType.MAX_BLOOD:  //血量
                    {
                        // Captures the hp ratio before maxHp changes so it can be restored
                        // afterward. hp 500 of 1000 gives 0.5, and if maxHp becomes 1200, hp is
                        // set to 600.
                        double bloodPercent = target.heroAttribtueManager.hp / target.heroAttribtueManager.maxHp.value;

                        if (inf.isPercent)
                            target.heroAttribtueManager.maxHp.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.maxHp.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);

                        target.heroAttribtueManager.hp = bloodPercent * target.heroAttribtueManager.maxHp.value;
                    }
                    break;
                case BufferInfluenceType.DARK_CLOUD://黑暗云//没用
                    {
                    }
                    break;
                // Counts a stack in infValue like the flag group, but the disarm state itself goes
                // through ChangeToDisarm(1), not the dictionary.
                case BufferInfluenceType.DISARM://缴械
                    {
                        infValue.value = 1;
                        infValue.totalValue++;
                        target.ChangeToDisarm(1);
                    }
                    break;
                case BufferInfluenceType.FUNK://破防
                    {
                        target.ChangeToFunk();
                    }
                    break;
                case BufferInfluenceType.LOW_INVINCIBLE://减速归零
                    {
                        // Delegates to the target's method and touches no counter in this class.
                        target.ChangeToLowInvicible();
                    }
                    break;
                case BufferInfluenceType.CHARACTOR_SCALE://模型变大
                    {
                        // Works on target.scale, not on this attribute set, but uses the same
                        // percent-or-flat split.
                        if (inf.isPercent)
                            target.scale.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.scale.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.DMG_ADD_RADIO://伤害倍率
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.currentAddDamageRadio.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.currentAddDamageRadio.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.DMG_SUB_RADIO://伤害抑制
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.currentSubDamageRadio.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.currentSubDamageRadio.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.CRIT_Multiple://暴击倍数 v1.1.0
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.critDamageFactor.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.critDamageFactor.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.MpRecover://魔力恢复量
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.malaRecover.AddHeroRate(infValue.value, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.malaRecover.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.DODGE://闪避
                    {
                        // Always flat. isPercent is ignored, so a percent dodge buff is still
                        // added as an increment.
                        target.heroAttribtueManager.dodgeRadio.AddHeroIncrement(infValue.value, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.CHANGE_MODEL://替换模型
                    {

                    }
                    break;

                case BufferInfluenceType.SKILL_LEVEL_IMPROVE_CAREE://改变英雄同职业的技能等级
                    {
                        // Normal (all careers) matches every hero, and otherwise the career must equal the
                        // hero's. Every skill the hero has goes up by the value, truncated to an
                        // int.
                        if (inf.effectCareer == CareeEnum.Normal || (int)inf.effectCareer == target.modelData.careerId)
                        {
                            foreach (var item in target.heroSkillManager.skills.Values)
                            {
                                item.LevelUp((int)infValue.value);
                            }
                        }
                    }
                    break;
                // The "heroID" parameter is optional. When present and different from
                // target.modelData.id, the break leaves the switch and nothing changes. When
                // absent, any hero with the named skill qualifies.
                case BufferInfluenceType.SKILL_LEVEL_IMPROVE_HERO://改变英雄同英雄ID的技能等级
                    {
                        if (inf.influnceParams.ContainsKey("heroID"))
                        {
                            int heroID = int.Parse(inf.influnceParams["heroID"]);
                            if (target.modelData.id != heroID)
                            {
                                break;
                            }
                        }

                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].LevelUp((int)infValue.value);
                            }
                        }
                    }
                    break;

                // Resource and shield values such as hp and anger drains are not handled in this
                // method, so loading them changes nothing here.
                case BufferInfluenceType.BLOOD://血量吸收
                case BufferInfluenceType.ANGER:
                case BufferInfluenceType.BLOOD_MAGIC://魔量吸收
                case BufferInfluenceType.BLOOD_PHYSICS://物量吸收
                case BufferInfluenceType.LIFE_SHIELD:
                case BufferInfluenceType.BLOOD_MAX_PERCENT://加上最大血量的万份比
                case BufferInfluenceType.MP:
                case BufferInfluenceType.ABSORB_BLOOD://去掉怪物的多少血量
                case BufferInfluenceType.ABSORB_MAGIC://去掉怪物的多少蓝量
                case BufferInfluenceType.ABSORB_ANGER://去掉怪物的多少怒气
                case BufferInfluenceType.ShieldWeaponPerdure://武神之盾的耐久度
                case BufferInfluenceType.DAMAGE_STRENTH://伤害强制
                    {
					}
                    break;
            }
        }



        /// <summary>
        /// 卸载技能影响
        /// </summary>
        public static void UnLoadInflunce(EngineHero target, Influence inf, double totalValue, bool add2Hero = true)
        {
            // Mirror of LoadInfluence. totalValue is the amount to take back, negated for stats
            // and factors and subtracted from counters, and it must match what loading added for
            // the revert to balance.
            BufferInfluenceType type = inf.type;
            switch (type)
            {
                // Subtracts the whole stack count at once. With totalValue 2 and a counter at 3
                // from another source, the counter ends at 1 and the flag stays on.
                case BufferInfluenceType.FORBIDEMOVE:
                case BufferInfluenceType.MAGIC_IMMUNE://魔免
                case BufferInfluenceType.PHYSICS_IMMUNE://物免
                case BufferInfluenceType.CLOAKING://隐身//狙击
                case BufferInfluenceType.SILENCE://沉默
                case BufferInfluenceType.INVINCIBLE://无敌
                case BufferInfluenceType.DISADDHP://禁止加血
                case BufferInfluenceType.IMMUNITY_STUN://免疫眩晕
                case BufferInfluenceType.PASSITION_PABODY://被动皮被
                case BufferInfluenceType.FORBIDEACTIVEMOVEMENT://禁锢
                case BufferInfluenceType.FRONT_CLOAKING://玛修 前无敌
                case BufferInfluenceType.FAR_CLOAKING:  //玛修 远无敌
                case BufferInfluenceType.MAGIC_CLOAKING://亚历山大 魔法无敌
                case BufferInfluenceType.PHYSIC_CLOAKING://亚历山大 物理无敌
                case BufferInfluenceType.FROZEN://冰冻
                case BufferInfluenceType.UnConditionLock:
                case BufferInfluenceType.IMMUNE_DAMAGE:
                case BufferInfluenceType.SIMPLE_MISSING: //简单免疫伤害
                case BufferInfluenceType.SUPER_PABODY://超级被动皮被
                case BufferInfluenceType.INVICIBLE_ZHANSHA://战啥无敌
                    {
                        target.heroAttribtueManager.DescInflunceTypeVal(type, totalValue);
                    }
                    break;
                // Rate keys lose totalValue. This matches load only if the caller summed each
                // infValue.value it applied.
                case BufferInfluenceType.BLOOD_SUCK:           //吸血
                case BufferInfluenceType.TREAT_FACTOR:         //治疗量加成
                case BufferInfluenceType.UseBigNoAngleRate:    //使用大招无锁
                case BufferInfluenceType.UseSkillNoDefenceRate:// 忽略防御
                case BufferInfluenceType.UseSkillNoMpRate:// 使用技能不消耗MP
                case BufferInfluenceType.UseSkillNoCoolDownRate:// 使用技能无CD
                case BufferInfluenceType.ExtraAtkForMale: //额外物攻对男
                case BufferInfluenceType.ExtraAddDamageForMale://额外增伤对男
                case BufferInfluenceType.UseSkillDescMpRate:
                case BufferInfluenceType.ControlTimeRate:
                case BufferInfluenceType.INVICIBLE_DEAD:
                    {
                        target.heroAttribtueManager.DescInflunceTypeVal(type, totalValue);
                    }
                    break;
                // Looks up the same "skillID" parameter as on load; if the skill has since left
                // the target's dictionary, the factor is not reverted.
                case BufferInfluenceType.SKILL_COOLDOWN_FACTOR:
                    {
                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].CoolDownFactor -= totalValue;
                            }
                        }
                    }
                    break;
                case BufferInfluenceType.SKILL_COOLDOWN_VALUE:   //技能无CD
                    {
                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].CoolDownExtendValue -= totalValue;
                            }
                        }
                    }
                    break;
                // Control states are cleared through EngineHero methods, matching the ChangeTo
                // calls made on load.
                case BufferInfluenceType.LOST://失去行动力
                    {
                        target.ClearLost();
                    }
                    break;

                case BufferInfluenceType.TAUNT:   //嘲讽
                    {
                        target.ClearTaunt();
                    }
                    break;

                // Each stat case adds the negated total through the same rate-or-increment choice
                // and career filter used on load. If isPercent or effectCareer differ from load
                // time, the wrong part is reduced.
                case BufferInfluenceType.ARMOR: //物理防御
					{
                        if (inf.isPercent)
                            target.heroAttribtueManager.defensePhysics.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.defensePhysics.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.MOVE_SPEED://速度
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.moveSpeed.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.moveSpeed.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                // RENDER has a case only on unload, and it changes nothing.
                case BufferInfluenceType.RENDER:  //显示隐藏
                    {
                    }
                    break;
                case BufferInfluenceType.PHYSICS_POWER://物理攻击
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.attackPhysics.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.attackPhysics.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.MAGIC_POWER://魔法攻击
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.attackMagic.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.attackMagic.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                // STUN is cleared through target.ClearStun, not through the dictionary.
                case BufferInfluenceType.STUN://眩晕
                    {
                        target.ClearStun();
                    }
                    break;
                case BufferInfluenceType.MAGIC_CRIT://暴击
                case BufferInfluenceType.PHYSICS_CRIT:
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.critRadio.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.critRadio.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.WWITH_STOOD://格挡
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.withStood.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.withStood.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.ATTACK_HIT_RATE:// 命中率
                case BufferInfluenceType.MAGIC_HIT_RATE:
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.hitRadio.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.hitRadio.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                 // Subtracts from the same skill kinds that ATTACK_SPEED raised on load.
                 case BufferInfluenceType.ATTACK_SPEED:          //普攻加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.AttackSkill)
                            {
                                skill.Value.SkillTimeFactor -= totalValue;
                            }
                        }
                    }
                    break;
                case BufferInfluenceType.SKILL_SPEED:      //技能加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.UltraSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.PassitiveSkill)
                            {
                                skill.Value.SkillTimeFactor -= totalValue;
                            }
                        }
                    }
                    break;
                case BufferInfluenceType.ATTACK_AND_SKILL_SPEED:      // 普攻 & 技能加速
                    {
                        foreach (var skill in target.heroSkillManager.skills)
                        {
                            if (skill.Value.modelData.kind == (int)DictSkillKindEnum.UltraSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.PassitiveSkill ||
                                skill.Value.modelData.kind == (int)DictSkillKindEnum.AttackSkill)
                            {
                                skill.Value.SkillTimeFactor -= totalValue;
                            }
                        }
                    }
                    break;
                case BufferInfluenceType.MAGIC_DEFENCE://魔法防御
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.defenseMagic.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.defenseMagic.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.ATTACK_RANGE://攻击范围 v1.1.0
                    {
                        //-----------  未实现功能 不实现  ------------
                    }
                    break;
                case BufferInfluenceType.MISSING://丢失
                    {
                        target.ClearMissing();
                    }
                    break;

                // Removes totalValue from both borrowed keys. Each load added 1 to each and raised
                // totalValue by one, so the full stack comes off together.
                case BufferInfluenceType.NIHILITY://虚无
                    {
                        target.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.PHYSICS_IMMUNE, totalValue);
                        target.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.DISARM, totalValue);
                    }
                    break;

                case BufferInfluenceType.MAX_BLOOD://最大生命值
                    {
                        // Keeps the hp ratio while maxHp shrinks. hp 600 of 1200 is 0.5, and with
                        // maxHp back at 1000, hp becomes 500.
                        double bloodPercent = target.heroAttribtueManager.hp / target.heroAttribtueManager.maxHp.value;

                        if (inf.isPercent)
                            target.heroAttribtueManager.maxHp.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.maxHp.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);

                        target.heroAttribtueManager.hp = bloodPercent * target.heroAttribtueManager.maxHp.value;
                    }

                    break;

                case BufferInfluenceType.DISARM://缴械
                    {
                        // Passes a fixed 1, the same argument LoadInfluence gives ChangeToDisarm.
                        target.ClearDisarm(1);
                    }
                    break;
                case BufferInfluenceType.FUNK://破防
                    {
                        target.ClearFunk();
                    }
                    break;

                case BufferInfluenceType.LOW_INVINCIBLE://减速归零
                    {
                        target.ClearLowInvicible();
                    }
                    break;

                case BufferInfluenceType.CHARACTOR_SCALE://模型变大
                    {
                        // Reverses the target.scale change made on load.
                        if (inf.isPercent)
                            target.scale.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.scale.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.DMG_ADD_RADIO://伤害倍率
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.currentAddDamageRadio.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.currentAddDamageRadio.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;
                case BufferInfluenceType.DMG_SUB_RADIO://伤害抑制
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.currentSubDamageRadio.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.currentSubDamageRadio.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.CRIT_Multiple://暴击倍数 v1.1.0
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.critDamageFactor.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.critDamageFactor.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.MpRecover://魔力恢复量
                    {
                        if (inf.isPercent)
                            target.heroAttribtueManager.malaRecover.AddHeroRate(-totalValue, inf.effectCareer, add2Hero);
                        else
                            target.heroAttribtueManager.malaRecover.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.DODGE://闪避
                    {
                        // Flat only, like the load side, so isPercent plays no part here.
                        target.heroAttribtueManager.dodgeRadio.AddHeroIncrement(-totalValue, inf.effectCareer, add2Hero);
                    }
                    break;

                case BufferInfluenceType.CHANGE_MODEL://替换模型
                    {
                    }
                    break;

                case BufferInfluenceType.SKILL_LEVEL_IMPROVE_CAREE://改变英雄同职业的技能等级
                    {
                        // The level change is the negated total cast to int, so a totalValue of 2
                        // calls LevelUp(-2) on every skill when the career matches.
                        if (inf.effectCareer == CareeEnum.Normal || (int)inf.effectCareer == target.modelData.careerId)
                        {
                            foreach (var item in target.heroSkillManager.skills.Values)
                            {
                                item.LevelUp((int)(-totalValue));
                            }
                        }
                    }
                    break;
                case BufferInfluenceType.SKILL_LEVEL_IMPROVE_HERO://改变英雄同英雄ID的技能等级
                    {

                        if (inf.influnceParams.ContainsKey("heroID"))
                        {
                            int heroID = int.Parse(inf.influnceParams["heroID"]);
                            if (target.modelData.id != heroID)
                            {
                                // Leaves the switch for a hero whose id differs from "heroID",
                                // matching the skip on load.
                                break;
                            }
                        }

                        if (inf.influnceParams.ContainsKey("skillID"))
                        {
                            int skillID = int.Parse(inf.influnceParams["skillID"]);
                            if (target.heroSkillManager.skills.ContainsKey(skillID))
                            {
                                target.heroSkillManager.skills[skillID].LevelUp((int)(-totalValue));
                            }
                        }
                    }
                    break;

                // Same no-change group as on load.
                case BufferInfluenceType.BLOOD://血量吸收
                case BufferInfluenceType.ANGER:
                case BufferInfluenceType.BLOOD_MAGIC://魔量吸收
                case BufferInfluenceType.BLOOD_PHYSICS://物量吸收
                case BufferInfluenceType.LIFE_SHIELD:
                case BufferInfluenceType.BLOOD_MAX_PERCENT://加上最大血量的万份比
                case BufferInfluenceType.MP:
                case BufferInfluenceType.ABSORB_BLOOD://去掉怪物的多少血量
                case BufferInfluenceType.ABSORB_MAGIC://去掉怪物的多少蓝量
                case BufferInfluenceType.ABSORB_ANGER://去掉怪物的多少怒气
                case BufferInfluenceType.ShieldWeaponPerdure://武神之盾的耐久度
                case BufferInfluenceType.DAMAGE_STRENTH://伤害强制
                    {

                    }
                    break;
            }
        }


        #endregion

        #region 接口

        /// <summary>
        /// Builds the protobuf HeroProp. maxHp is sent as its four base components, while the other
        /// stats go out as final values. Every number is narrowed to float, and the gender and role
        /// damage fields are not included.
        /// </summary>
        public CysaVel.PB.HeroProp ClientToServerModel()
        {
            CysaVel.PB.HeroProp hp = new CysaVel.PB.HeroProp();


            hp = new CysaVel.PB.HeroProp();
            // this.hp is written out because the local message variable is also named hp and hides
            // the field.
            hp.hp = (float)this.hp;
            hp.maxHp = new CysaVel.PB.MaxHp();
            // Component mapping: baseHeroValue becomes baseHp, baseHeroPercent becomes
            // basePercent, baseExtraValue becomes baseIncrement and baseRideValue becomes
            // baseRide.
            hp.maxHp.baseHp = (float)this.maxHp.baseHeroValue;
            hp.maxHp.basePercent = (float)this.maxHp.baseHeroPercent;
            hp.maxHp.baseIncrement = (float)this.maxHp.baseExtraValue;
            hp.maxHp.baseRide = (float)this.maxHp.baseRideValue;
            hp.mp = (float)mp;
            hp.anger = (float)anger;
            // From here on, each stat sends its computed value, not its base, so active buffs are
            // part of what is exported.
            hp.phyAtk = (float)attackPhysics.value;
            hp.magAtk = (float)attackMagic.value;
            hp.phyDef = (float)defensePhysics.value;
            hp.magDef = (float)defenseMagic.value;
            hp.crit = (float)critRadio.value;
            hp.antiCritRate = (float)anicritRadio.value;
            hp.critDamage = (float)critDamageFactor.value;
            hp.withStood = (float)withStood.value;
            hp.antiBlockRate = (float)aniWithStood.value;
            hp.dodge = (float)dodgeRadio.value;
            hp.accurate = (float)hitRadio.value;
            hp.moveSpeed = (float)moveSpeed.value;
            hp.damageAddFactor = (float)currentAddDamageRadio.value;
            hp.damageSubFactor = (float)currentSubDamageRadio.value;
            return hp;
        }
        #endregion
    }
}
