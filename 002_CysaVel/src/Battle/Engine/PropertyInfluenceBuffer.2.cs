/*
 * This is the base for buffs that change hero properties. Each application is wrapped in a
 * once-data record that is created, filled by InfluenceCharactor, then pushed and saved.
 * InfluenceCharactor first records a BUFF_INFLUNCE export and adds value to totalValue. It then
 * emits heal or damage, anger, MP, drain pairs or shield-weapon durability, or hands the change to
 * HeroAttribute.LoadInfluence. RemoveInfluence records and unloads the accumulated total in one
 * step, so repeated applications by subclasses are undone together.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 基于属性（基础属性 生命 魔法）的buff基类
    public class PropertyInfluenceBuffer : EngineBuff
    {
        protected override void BeginEffect()
        {
            base.BeginEffect();

            // Subclasses use the same three steps for each extra application: CreateOnceData,
            // InfluenceCharactor, PushAndSaveBattleOnceData.
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
            InfluenceCharactor(Inf, ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
        }

        protected override void EndEffect(ref EngineExportOnceData onceData)
        {
            // Undo the influence before base.EndEffect runs.
            RemoveInfluence(Inf, ref onceData);

            base.EndEffect(ref onceData);
        }

        public virtual void InfluenceCharactor(Influence inf, ref EngineExportOnceData onceData)
        {
            // 增加类型、数值等信息
            if (inf == null)
            {
                // A null influence is only logged, and only when Unity logging is enabled; nothing
                // is applied or recorded.
                if (Debug.logger.logEnabled)
                {
                    CysaVel.LogFact.Inst().LogError("inf is null. onceData.buffer=" + onceData.buffer);
                }
                return;
            }

            ExportBuffInfValue bf = manager.poolUtil.Spwan<ExportBuffInfValue>();
            bf.Init(source, target, (int)inf.type,
                    ExportValueClass.BUFF_INFLUNCE,
                    HpInfSpecialType.None);

            InfluenceValues infValue = this.DynamicValues;
            if (infValue == null)
            {
                if (Debug.logger.logEnabled)
                {
                    CysaVel.LogFact.Inst().LogError("infValue is null. inf.guid=" + inf.guid);
                }
                return;
            }

            // totalValue grows by value on every application, whatever the type. For example, a
            // value of 5 applied three times gives 15, which RemoveInfluence later exports as -15.
            infValue.totalValue += infValue.value;

            bf.infVal = infValue.value;

            manager.DoExportData(bf, onceData);
            BufferInfluenceType bIType = inf.type;

            switch (bIType)
            {
                case BufferInfluenceType.BLOOD_PHYSICS:   // 物理回血
                case BufferInfluenceType.BLOOD_MAGIC:   // 魔法回血
                case BufferInfluenceType.BLOOD:           // 血量回复和损失
                    {
                        ExportValue etemp = manager.poolUtil.Spwan<ExportValue>();
                        // Only the magnitude is kept here; the sign of value decides below whether
                        // this is a heal or damage. The percent form scales current hp, not max
                        // hp.
                        double dTemp = Mathf.Abs((float)infValue.value);
                        if (inf.isPercent)
                        {
                            dTemp = (dTemp * target.heroAttribtueManager.hp) ;
                        }
                        // Example with hp 800: a value of 0.1 with treatAddFactor 0.5 heals 0.1 ×
                        // 800 × 1.5 = 120, and a value of -0.1 deals 80. A value of 0 falls to the
                        // damage branch with amount 0.
                        if (infValue.value > 0.0f)
                        {
                            etemp.Init(source, target, dTemp * (target.heroAttribtueManager.treatAddFactor + 1), ExportValueClass.BUFF_TREATHP, HpInfSpecialType.None);
                        }
                        else
                        {
                            etemp.Init(source, target, dTemp, ExportValueClass.DEMAGE, HpInfSpecialType.BUFF);
                        }

                        manager.DoExportData(etemp, onceData);
                        break;
                    }
                case BufferInfluenceType.ANGER:           //怒气回复和损失
                    {
                        ExportValue etemp = manager.poolUtil.Spwan<ExportValue>();
                        // ANGER and MP are applied to target, keeping the sign of value.
                        etemp.Init(source, target, (float)infValue.value, ExportValueClass.ANGER, HpInfSpecialType.None);
                        manager.DoExportData(etemp, onceData);
                        break;
                    }
                case BufferInfluenceType.BLOOD_MAX_PERCENT:
                    {
                        ExportValue etemp = manager.poolUtil.Spwan<ExportValue>();
                        double dTemp = Mathf.Abs((float)infValue.value);
                        // This type always scales maxHp, whatever isPercent says. For example,
                        // 0.05 × 2000 = 100, which is then boosted by treatAddFactor if it is a
                        // heal.
                        dTemp = (dTemp * target.heroAttribtueManager.maxHp.value);
                        if (infValue.value > 0.0f)
                        {
                            etemp.Init(source, target, dTemp * (target.heroAttribtueManager.treatAddFactor + 1), ExportValueClass.BUFF_TREATHP, HpInfSpecialType.None);
                        }
                        else
                        {
                            etemp.Init(source, target, dTemp, ExportValueClass.DEMAGE, HpInfSpecialType.BUFF);
                        }

                        manager.DoExportData(etemp, onceData);
                        break;
                    }
                case BufferInfluenceType.MP:   // 魔法
                    {
                        ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
                        ev.Init(source, target, (float)infValue.value, ExportValueClass.MP, HpInfSpecialType.None);
                        if (inf.isPercent)
                        {
                            // The percent form scales the target's current mp and keeps the sign:
                            // -0.2 with mp 300 gives -60.
                            ev.value = target.heroAttribtueManager.mp * ev.value;
                        }
                        manager.DoExportData(ev, onceData);
                        break;
                    }
                case BufferInfluenceType.ABSORB_BLOOD:  // 吸血
                    {
                        ExportValue etemp1 = manager.poolUtil.Spwan<ExportValue>();
                        // Each drain type emits a pair: a negative magnitude recorded against
                        // target and a positive magnitude recorded against source, so the sign of
                        // value does not matter. Both share one once-data record, and the blood
                        // heal is not scaled by treatAddFactor.
                        etemp1.Init(source, target, -Mathf.Abs((float)infValue.value), ExportValueClass.DEMAGE, HpInfSpecialType.BUFF_BE_SUCK);
                        manager.DoExportData(etemp1, onceData);

                        ExportValue etemp2 = manager.poolUtil.Spwan<ExportValue>();
                        etemp2.Init(source, source, Mathf.Abs((float)infValue.value), ExportValueClass.BUFF_TREATHP, HpInfSpecialType.BUFF_SUCK);
                        manager.DoExportData(etemp2, onceData);
                        break;
                    }
                case BufferInfluenceType.ABSORB_MAGIC:  // 吸魔
                    {
                        ExportValue etemp1 = manager.poolUtil.Spwan<ExportValue>();
                        etemp1.Init(source, target, -Mathf.Abs((float)infValue.value), ExportValueClass.MP, HpInfSpecialType.BUFF_BE_SUCK);
                        manager.DoExportData(etemp1, onceData);

                        ExportValue etemp2 = manager.poolUtil.Spwan<ExportValue>();
                        etemp2.Init(source, source, Mathf.Abs((float)infValue.value), ExportValueClass.MP, HpInfSpecialType.BUFF_SUCK);
                        manager.DoExportData(etemp2, onceData);
                        break;
                    }
                case BufferInfluenceType.ABSORB_ANGER:  // 吸怒
                    {
                        ExportValue etemp1 = manager.poolUtil.Spwan<ExportValue>();
                        etemp1.Init(source, target, -Mathf.Abs((float)infValue.value), ExportValueClass.ANGER, HpInfSpecialType.BUFF_BE_SUCK);
                        manager.DoExportData(etemp1, onceData);

                        ExportValue etemp2 = manager.poolUtil.Spwan<ExportValue>();
                        etemp2.Init(source, source, Mathf.Abs((float)infValue.value), ExportValueClass.ANGER, HpInfSpecialType.BUFF_SUCK);
                        manager.DoExportData(etemp2, onceData);
                        break;
                    }
                case BufferInfluenceType.ShieldWeaponPerdure:
                    {
                        ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
                        ev.Init(source, target, Mathf.Abs((float)infValue.value), ExportValueClass.SHIELDWEAPON, HpInfSpecialType.None);
                        if (inf.isPercent)
                        {
                            // The percent form scales the target's current shieldWeaponPerdure;
                            // the flat form uses the magnitude of value.
                            ev.value = target.heroAttribtueManager.shieldWeaponPerdure * ev.value;
                        }
                        manager.DoExportData(ev, onceData);
                        break;
                    }
                default:
                    {
                        //增强或减除数值
                        HeroAttribute.LoadInfluence(source, target, inf, infValue, true);
                        break;
                    }
            }
        }

        //增强效果减除函数，只存储撤销人物基本属性
        public virtual void RemoveInfluence(Influence inf, ref EngineExportOnceData onceData)
        {
            ExportBuffInfValue bf = manager.poolUtil.Spwan<ExportBuffInfValue>();
            bf.Init(source, target, (int)inf.type,
                        ExportValueClass.BUFF_INFLUNCE_UNLOAD,
                        HpInfSpecialType.None);

            BufferInfluenceType bIType = inf.type;

            InfluenceValues infValue = this.DynamicValues;

            // The export carries the negated total of all applications so far, not just the last
            // value.
            bf.infVal = -infValue.totalValue;
            manager.DoExportData(bf, onceData);

            switch (bIType)
            {
                default:
                    // Every type goes through UnLoadInflunce with the total, including the types
                    // that InfluenceCharactor handled in their own case.
                    HeroAttribute.UnLoadInflunce(target, inf, infValue.totalValue, true);
                    break;
            }
        }
    }
}
