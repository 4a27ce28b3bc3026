/*
 * While active, this buff hooks the holder's post-damage event and, depending on the influence
 * type, absorbs, reflects, answers or caps each incoming hit, spending one capacity that carries
 * over between hits. BeginEffect subscribes BehitHandler and raises the holder's immunity counters
 * through InfluenceCharactor. EndEffect undoes both, in reverse order. GetBounceDamageType decides
 * which damage type a reflect buff sends back for a given attack. When a branch uses up the
 * capacity, it calls UnLoadBuffer from inside the handler.
 */
using UnityEngine;

namespace Battle.Engine 
{
	/// <summary>
	/// Shield, reflect, damage-reduction and lethal-guard buffs that act after the holder takes
	/// damage; the remaining capacity starts at GetLevelVal(level) and ev.value is the damage
	/// still to be applied.
	/// </summary>
	public class HandleBehitBuffer : EngineBuff 
	{
		public double damageValue;
		public const double behitRange = 1;
		public const double maxAngle = 360;
		/// <summary>
		/// Capacity left between hits. It is written back at the end of every BehitHandler call and
		/// is 0 once a branch has used it up.
		/// </summary>
		private double remainValue;


		protected override void BeginEffect ()
		{
			base.BeginEffect();
			remainValue = GetLevelVal(level);
			// Subscribed here and removed in EndEffect, so the handler runs on every post-damage
			// event of target only while the buff is active.
			target.onPostDamageHandler+=BehitHandler;
			// The increments made here are reversed by RemoveInfluence in EndEffect, so the two
			// switches must stay paired type by type or the immunity counters drift.
			InfluenceCharactor(Inf);
		}
		protected override void EndEffect(ref EngineExportOnceData onceData)
		{
			RemoveInfluence(Inf);
			target.onPostDamageHandler-=BehitHandler;
			base.EndEffect (ref onceData);
		}


		//被击处理函数
		public void BehitHandler(EngineExportOnceData onceData,ExportValue ev)
		{
			// dTemp is loaded from the remaining capacity and stored back after the hit, so a
			// shield that is not used up keeps what is left for the next hit.
			double dTemp = remainValue;	
			// Inf.type picks one branch per hit. Branches that do nothing still store dTemp back
			// unchanged at the end.
			BufferInfluenceType bIType = Inf.type;
			ExportValue expv;

			switch(bIType)
			{	
				case BufferInfluenceType.PHYSICS_SHIELD:	//物理护盾buff
					// Only physical hits are absorbed; any other attack type passes through and
					// costs no capacity.
					if(onceData.attackType == AttackType.PHY)
					{
						ExportValue eTemp = manager.poolUtil.Spwan<ExportValue>();
						// Worked case with a shield of 100: a hit of 150 absorbs 100, lets 50
						// through and unloads the buff; a hit of 30 absorbs 30, leaves 0 and keeps
						// 70. A hit of exactly 100 takes this branch, so it is fully absorbed and
						// the buff is unloaded.
						if(dTemp<=ev.value)
						{
							eTemp.Init(target,onceData.source,dTemp,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							ev.value -= dTemp;
							manager.DoExportData(eTemp,onceData);
							dTemp=0;
							UnLoadBuffer(ref onceData);
						}
						else
						{
							eTemp.Init(target,onceData.source,ev.value,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							manager.DoExportData(eTemp,onceData);
							dTemp-=ev.value;
							ev.value = 0;
						}
					}
					break;

				case BufferInfluenceType.MAGIC_SHIELD:		//魔法护盾buff
					// Same absorption as the physical shield, but only for magic hits.
					if(onceData.attackType == AttackType.MAG)
					{
						ExportValue eTemp = manager.poolUtil.Spwan<ExportValue>();
						if(dTemp<=ev.value)
						{		
							eTemp.Init(target,onceData.source,dTemp,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							manager.DoExportData(eTemp,onceData);
							ev.value -= dTemp;
							dTemp = 0;
							UnLoadBuffer(ref onceData);

						}
						else
						{
							eTemp.Init(target,onceData.source,ev.value,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							manager.DoExportData(eTemp,onceData);
							dTemp-=ev.value;
							ev.value = 0;

						}
					}
					break;

				// Has no effect on the damage here; this type works only through the two immunity
				// counters raised in InfluenceCharactor.
				case BufferInfluenceType.LIGHTLESS_SHIELD:	//无光盾
					break;

				case BufferInfluenceType.BACK_LIGHT_SHIELD: //背光盾
					// Absorbs every attack type, because there is no attack-type check before
					// spending capacity.
					ExportValue eTemp_ = manager.poolUtil.Spwan<ExportValue>();
					if(dTemp<=ev.value)
					{		
						eTemp_.Init(target,onceData.source,dTemp,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
						manager.DoExportData(eTemp_,onceData);
						ev.value -= dTemp;
						dTemp = 0;
						UnLoadBuffer(ref onceData);
						
					}
					else
					{
						eTemp_.Init(target,onceData.source,ev.value,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
						manager.DoExportData(eTemp_,onceData);
						// The absorbed amount is saved before ev.value is cleared, because it is
						// needed for the heal record below.
						double treatTemp=ev.value;
						dTemp-=treatTemp;
						ev.value = 0;

						ExportValue treatEv = manager.poolUtil.Spwan<ExportValue>();
                        // When the shield absorbs the whole hit, the absorbed amount is sent back
                        // as a heal on a separate object, after ev's value has been set to 0.
                        treatEv.Init(target,onceData.source,treatTemp,ExportValueClass.BUFF_TREATHP,HpInfSpecialType.Counterstrike);
                        manager.DoExportData(treatEv,onceData);
					}
				break;

				case BufferInfluenceType.BOUNCE_PP: //回弹物理攻击，物理伤害
				case BufferInfluenceType.BOUNCE_PM: //回弹物理攻击，魔法伤害
				case BufferInfluenceType.BOUNCE_PB: //回弹物理攻击，弹回伤害
				case BufferInfluenceType.BOUNCE_MP: //回弹魔法攻击，物理伤害
				case BufferInfluenceType.BOUNCE_MM: //回弹魔法攻击，魔法伤害
				case BufferInfluenceType.BOUNCE_MB: //回弹魔法攻击，弹回伤害
				case BufferInfluenceType.BOUNCE_AP: //回弹全部攻击，物理伤害
				case BufferInfluenceType.BOUNCE_AM: //回弹全部攻击，魔法伤害
				case BufferInfluenceType.BOUNCE_AB: //回弹全部攻击，弹回伤害

					// Reflection needs an attacker other than the holder to hit (a hit sent back
					// to the holder names the holder as its source), so such damage is passed
					// through unchanged.
					if(onceData.source == null || onceData.source == target)
						break;

					// Returns NONE for combinations that do not match, for example BOUNCE_PP
					// against a magic hit; the damage then passes untouched and the capacity is
					// unchanged.
					AttackType resultType = GetBounceDamageType(bIType,onceData.attackType);

					if(resultType != AttackType.NONE)
					{
						ExportValue bounceEv = manager.poolUtil.Spwan<ExportValue>();	
						// Created with value 0, because the reflected amount is only known once it
						// is compared with the capacity below.
						bounceEv.Init(target,onceData.source,0,ExportValueClass.DEMAGE,HpInfSpecialType.Counterstrike);
						// The reflected amount is dealt as the reflect type; the attack's own type
						// is put back afterwards for the rest of the attack.
						AttackType hitType = onceData.attackType;
						onceData.attackType = resultType;

						// With a reflect capacity of 50, a hit of 80 reflects 50, lets 30 through
						// and unloads the buff; a hit of 20 reflects 20, leaves 0 and keeps 30.
						if(dTemp<=ev.value)
						{
							bounceEv.value = dTemp;

							manager.DoExportData(bounceEv,onceData);

							ev.value-=dTemp;
							dTemp=0;
							UnLoadBuffer(ref onceData);
						}
						else
						{
							bounceEv.value = ev.value;
							manager.DoExportData(bounceEv,onceData);

							dTemp-=ev.value;
							ev.value=0;
						}
						// The restore also runs after UnLoadBuffer on the exhausted path, so later
						// handlers see the original attack type either way.
						onceData.attackType = hitType;
					}
					break;

				case BufferInfluenceType.SIMPLE_BOUNCE:	//弹回攻击
					break;
				case BufferInfluenceType.SIMPLE_BEHARM:  // 普通减伤buff  效果：每层减轻a%的伤害
					// val stays 0 for any attack type other than PHY or MAG, so those hits emit
					// nothing. This branch never changes ev.value or dTemp, so its capacity is
					// never spent and it never unloads itself here.
					double val =   0;  // 伤害值
					if (onceData.attackType == AttackType.PHY) // 物理
					{       
                        
						// Each branch reads the attack and defence of its own kind from ev.source; only
						// a positive result is emitted, as extra damage of type SIMPLE_BEHARM.
						val = ev.source.heroAttribtueManager.attackPhysics.value * dTemp -  ev.source.heroAttribtueManager.defensePhysics.value;
					}
					else if (onceData.attackType == AttackType.MAG)  // 魔法
					{
						val = ev.source.heroAttribtueManager.attackMagic.value * dTemp -  ev.source.heroAttribtueManager.defenseMagic.value;
					}

					// Like reflection, a hit whose source is the holder itself is not answered.
					if (val > 0 && onceData.source != target) // 伤害不为0或负数
					{
                        
						ExportValue eTemp_1 = manager.poolUtil.Spwan<ExportValue>();
						eTemp_1.Init(target, onceData.source, val, ExportValueClass.DEMAGE, HpInfSpecialType.SIMPLE_BEHARM);
						manager.DoExportData(eTemp_1,onceData);
					}			

					break;
				case BufferInfluenceType.LIFE_SHIELD: //生命护盾
					// Absorbs physical, magic and holy hits alike; any other attack type passes
					// through with no capacity spent.
					if(onceData.attackType == AttackType.MAG || onceData.attackType == AttackType.PHY || onceData.attackType == AttackType.HOLY)
					{
						ExportValue bTemp = manager.poolUtil.Spwan<ExportValue>();
						if(dTemp<=ev.value)
						{
							bTemp.Init(target,onceData.source,dTemp,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							manager.DoExportData(bTemp,onceData);
							ev.value -= dTemp;
							dTemp = 0;
							UnLoadBuffer(ref onceData);
						}
						else
						{
							bTemp.Init(target,onceData.source,ev.value,ExportValueClass.SHIELD,HpInfSpecialType.Shield);
							manager.DoExportData(bTemp,onceData);
							dTemp-=ev.value;
							ev.value = 0;
						}
					}
					break;
				case BufferInfluenceType.FUNERAL: // 葬礼（死神降临）
                    // Acts only when the hit would take more than the holder's current hp, and
                    // only spends capacity on the part above that hp.
                    if (target.heroAttribtueManager.hp < ev.value)  // 受到的伤害大于英雄的血量
                    {
                        double overDmg = ev.value - target.heroAttribtueManager.hp;  // 算出超出的血量
                        // Example with hp 100 and a hit of 150, so overDmg is 50. With a capacity
                        // of 30 the hit drops to 120 and the buff unloads, so the hit still
                        // exceeds hp. With a capacity of 80 the else branch runs below.
                        if (overDmg >= dTemp)  // 超出的血量大于死神血量
                        {
                            ev.value -= dTemp;
                            dTemp = 0;

                            UnLoadBuffer(ref onceData);
                        }
                        else
                        {
                            // The hit is cut to hp − 1, which removes overDmg + 1 from it; that is
                            // the amount charged. With capacity 80 and overDmg 50, that leaves 29
                            // and a hit of 99, so the holder keeps 1 hp.
                            dTemp -= overDmg + 1;
                            ev.value = target.heroAttribtueManager.hp - 1;
                        }

                    }
                    break;
			}
			// Storing dTemp back is what lets a shield that was only partly used keep its
			// remainder for the next hit.
			remainValue = dTemp;
		}



		//对角色产生影响的函数，对人物生命体力进行一次性操作放在这里
		public virtual void InfluenceCharactor(Influence Inf)
		{
			// The counters are incremented, not set, so overlapping buffs each add one on begin
			// and take away one on removal.
			BufferInfluenceType bIType = Inf.type;
			switch(bIType)
			{
				case BufferInfluenceType.PHYSICS_SHIELD:
					target.heroAttribtueManager.immunePhyBuffCount++;
					break;

				case BufferInfluenceType.MAGIC_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount++;
					break;

				case BufferInfluenceType.LIGHTLESS_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount++;
					target.heroAttribtueManager.immunePhyBuffCount++;
					break;

				case BufferInfluenceType.BACK_LIGHT_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount++;
					target.heroAttribtueManager.immunePhyBuffCount++;
					break;

				case BufferInfluenceType.BOUNCE_PP:
				case BufferInfluenceType.BOUNCE_PM:
				case BufferInfluenceType.BOUNCE_PB:
					target.heroAttribtueManager.immunePhyBuffCount ++;
					break;

				case BufferInfluenceType.BOUNCE_MP:
				case BufferInfluenceType.BOUNCE_MM:
				case BufferInfluenceType.BOUNCE_MB:
					target.heroAttribtueManager.immuneMagBuffCount++;
					break;

				case BufferInfluenceType.BOUNCE_AP:
				case BufferInfluenceType.BOUNCE_AM:
				case BufferInfluenceType.BOUNCE_AB:
					target.heroAttribtueManager.immuneMagBuffCount++;
					target.heroAttribtueManager.immunePhyBuffCount++;
					break;

				case BufferInfluenceType.SIMPLE_BOUNCE:
					break;

				case BufferInfluenceType.LIFE_SHIELD:   // 生命护盾
					target.heroAttribtueManager.immuneMagBuffCount++;
					target.heroAttribtueManager.immunePhyBuffCount++;
					break;

				case BufferInfluenceType.SIMPLE_BEHARM:
					break;
				case BufferInfluenceType.CHARACTOR_SCALE: // 根据职业 集体增加攻击力或生命
					// Applies DynamicValues.value to heroes of effectCareer, as a rate when
					// isPercent is true and as a flat increment otherwise. RemoveInfluence passes
					// the same value negated, so the value must not change between begin and end.
					if (Inf.isPercent) {
						target. scale.AddHeroRate (DynamicValues.value,Inf.effectCareer ,true);
					} else {

						target. scale.AddHeroIncrement(DynamicValues.value,Inf.effectCareer ,true);
					}
					break;
				case BufferInfluenceType.FUNERAL:
				    break;

				}
		}

		//增强效果减除函数，对人物生命体力进行一次性操作放在这里
		public virtual void RemoveInfluence(Influence Inf)
		{
			// Mirrors InfluenceCharactor case by case, with each increment turned into a
			// decrement.
			BufferInfluenceType bIType = Inf.type;
			switch(bIType)
			{
				case BufferInfluenceType.PHYSICS_SHIELD:
					target.heroAttribtueManager.immunePhyBuffCount--;
				break;

				case BufferInfluenceType.MAGIC_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount--;
					break;

				// LIGHTLESS_SHIELD decrements both counters here, matching the increments in
				// InfluenceCharactor.
				case BufferInfluenceType.LIGHTLESS_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount --;
					target.heroAttribtueManager.immunePhyBuffCount --;
					break;

				case BufferInfluenceType.LIFE_SHIELD:     // 生命护盾
					target.heroAttribtueManager.immuneMagBuffCount --;
					target.heroAttribtueManager.immunePhyBuffCount --;
					break;

				case BufferInfluenceType.BACK_LIGHT_SHIELD:
					target.heroAttribtueManager.immuneMagBuffCount --;
					target.heroAttribtueManager.immunePhyBuffCount --;
					break;

				case BufferInfluenceType.BOUNCE_PP:
				case BufferInfluenceType.BOUNCE_PM:
				case BufferInfluenceType.BOUNCE_PB:
					target.heroAttribtueManager.immunePhyBuffCount --;
					break;

				case BufferInfluenceType.BOUNCE_MP:
				case BufferInfluenceType.BOUNCE_MM:
				case BufferInfluenceType.BOUNCE_MB:
					target.heroAttribtueManager.immuneMagBuffCount --;
					break;

				case BufferInfluenceType.BOUNCE_AP:
				case BufferInfluenceType.BOUNCE_AM:
				case BufferInfluenceType.BOUNCE_AB:
					target.heroAttribtueManager.immuneMagBuffCount --;
					target.heroAttribtueManager.immunePhyBuffCount --;
					break;

				case BufferInfluenceType.SIMPLE_BOUNCE:
					break;

				case BufferInfluenceType.SIMPLE_BEHARM:
					break;

				case BufferInfluenceType.CHARACTOR_SCALE:
					if (Inf.isPercent) {
						// The negated value cancels the addition made in InfluenceCharactor,
						// provided that DynamicValues.value is still the same.
						target. scale.AddHeroRate (-DynamicValues.value,Inf.effectCareer ,true);
					} else {
						target. scale.AddHeroIncrement(-DynamicValues.value,Inf.effectCareer ,true);
					}
					break;

				case BufferInfluenceType.FUNERAL:
					break;
				}
		}

		//获取弹回的具体伤害类型
		public static AttackType  GetBounceDamageType(BufferInfluenceType infType,AttackType attType)
		{
			// The letter after BOUNCE_ names the attack kind that is reflected and the last letter
			// names the damage type sent back. A-variants match both PHY and MAG attacks. For
			// example, BOUNCE_AM against a physical attack returns MAG.
			switch(attType)
			{
				case  AttackType.PHY:
					if(infType==BufferInfluenceType.BOUNCE_PB
					   ||infType==BufferInfluenceType.BOUNCE_AB)
					{
						return AttackType.BOUNCE;
					}
					else if(infType==BufferInfluenceType.BOUNCE_PP
					        ||infType==BufferInfluenceType.BOUNCE_AP)
					{
						return AttackType.PHY;
					}
					else if(infType==BufferInfluenceType.BOUNCE_PM
					        ||infType==BufferInfluenceType.BOUNCE_AM)
					{
						return AttackType.MAG;
					}
					break;
				case AttackType.MAG:
					if(infType==BufferInfluenceType.BOUNCE_MB
					   ||infType==BufferInfluenceType.BOUNCE_AB)
					{
						return AttackType.BOUNCE;
					}
					else if(infType==BufferInfluenceType.BOUNCE_MP
					        ||infType==BufferInfluenceType.BOUNCE_AP)
					{
						return AttackType.PHY;
					}
					else if(infType==BufferInfluenceType.BOUNCE_MM
					        ||infType==BufferInfluenceType.BOUNCE_AM)
					{
						return AttackType.MAG;
					}
					break;

				case AttackType.HOLY:
					// Holy attacks are matched against the physical variants, so BOUNCE_PP
					// reflects a holy hit as PHY, while the M-variants return NONE for holy hits.
					if(infType==BufferInfluenceType.BOUNCE_PB
					   ||infType==BufferInfluenceType.BOUNCE_AB)
					{
						return AttackType.BOUNCE;
					}
					else if(infType==BufferInfluenceType.BOUNCE_PP
					        ||infType==BufferInfluenceType.BOUNCE_AP)
					{
						return AttackType.PHY;
					}
					else if(infType==BufferInfluenceType.BOUNCE_PM
					        ||infType==BufferInfluenceType.BOUNCE_AM)
					{
						return AttackType.MAG;
					}
					break;
			}

			// Reached for any attack type other than PHY, MAG or HOLY, and for buff types that do
			// not match the attack.
			return AttackType.NONE;
		}
	}
}
