/*
 * Accumulates battle statistics as kill, lost, attack and be-attacked counters held in KLA_Model
 * objects. There is one for the ally player and one for the enemy player, per-hero entries for
 * each side found through DicHeroStatist.GetIndex, and a list for other allied players' heroes.
 * Each adder either merges a whole KLA_Model into the chosen counters or adds an integer to one
 * counter. GetAllyHero and GetEnemyHero choose the target for the overloads that take no hero id.
 */
using System.Collections.Generic;
using CysaVel;

namespace Battle.Engine
{
	public partial class EngineOnceDataUtil
	{	
		public partial class DicBattleStatist
		{		
			public long guiId; 															//模块ID
			public KLA_Model allyKLAPlayer=new KLA_Model(KLA_Model.KLA_Type.ALLY_PLAYER);		//玩家
			/// <summary>
			/// Ally hero counters, one KLA_Model per hero, reached through GetIndex.
			/// </summary>
			public DicHeroStatist allyHero=new DicHeroStatist();
			public KLA_Model allyKLAHero=new KLA_Model(KLA_Model.KLA_Type.ALLY_HERO);			//自己侍从
			public KLA_Model enemyKLAPlayer=new KLA_Model(KLA_Model.KLA_Type.ENEMY_PLAYER);			//敌人玩家
			/// <summary>
			/// Enemy hero counters, kept the same way as allyHero.
			/// </summary>
			public DicHeroStatist enemyPBufferHero=new DicHeroStatist();
			public KLA_Model enemyKLAHero=new KLA_Model(KLA_Model.KLA_Type.ENEMY_HERO);			//敌人侍从
			/// <summary>
			/// Every entry receives the same amount from the AllyOtherHero adders; an empty list
			/// makes those adders do nothing.
			/// </summary>
			public List<KLA_Model> allyOtherHero=new List<KLA_Model>();			//自己其他玩家侍从
			
			/// <summary>
			/// Adds all four counters of model into kla_model, which is changed in place; model is
			/// left as it was.
			/// </summary>
			private void KLAValueAdd(KLA_Model kla_model,KLA_Model model)
			{
				kla_model.killValue+=model.killValue;
				kla_model.lostValue+=model.lostValue;
				kla_model.attackValue+=model.attackValue;
				kla_model.beattackValue+=model.beattackValue;
			}

			/// <summary>
			/// Wraps one typed value in a temporary NoneKLA model through SetTypeValue, then merges
			/// it into the hero's entry. GetIndex receives that model, heroId included, to find the
			/// entry.
			/// </summary>
			public void AllyHeroValueAdd(int heroId, DictHeroSkill.Model hero_model, PlayerTypeEnum pType, int kla_type, double kla_value)
			{
				KLA_Model model = new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.heroId=heroId;
				model.SetTypeValue( pType,kla_type,kla_value);
				KLAValueAdd(allyHero.GetIndex(model), model);				
			}
			/// <summary>
			/// Same as AllyHeroValueAdd, but merges into the enemy hero entries.
			/// </summary>
			public void EnemyHeroValueAdd(int heroId, DictHeroSkill.Model hero_model, PlayerTypeEnum pType, int kla_type, double kla_value)
			{
				KLA_Model model = new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.heroId=heroId;
				model.SetTypeValue( pType,kla_type,kla_value);
				KLAValueAdd(enemyPBufferHero.GetIndex(model), model);
			}
			/// <summary>
			/// Builds the same kind of temporary model and merges it into the ally player counters.
			/// </summary>
			public void AllyPlayerValueAdd(PlayerTypeEnum pType, int kla_type, double kla_value)
			{
				KLA_Model model=new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.SetTypeValue( pType,kla_type,kla_value);
				KLAValueAdd(allyKLAPlayer, model);
			}
			/// <summary>
			/// The one temporary model is merged into every entry of allyOtherHero.
			/// </summary>
			public void AllyOtherHeroValueAdd(PlayerTypeEnum pType, int kla_type, double kla_value)
			{
				KLA_Model model = new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.SetTypeValue( pType,kla_type,kla_value);
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					KLAValueAdd(allyOtherHero[i], model);	
				}
			}
			public void EnemyPlayerValueAdd(PlayerTypeEnum pType, int kla_type, double kla_value)
			{
				KLA_Model model = new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.SetTypeValue( pType,kla_type,kla_value);
				KLAValueAdd(enemyKLAPlayer, model);
			}
			/// <summary>
			/// Merges an already built model into the ally hero entry found by heroId alone.
			/// </summary>
			public void AllyHeroValueAdd(int heroId,KLA_Model kla_model)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				KLAValueAdd(model, kla_model);				
			}
			public void EnemyHeroValueAdd(int heroId,KLA_Model kla_model)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				KLAValueAdd(model, kla_model);				
			}
			public void AllyPlayerValueAdd(KLA_Model kla_model)
			{
				KLAValueAdd(allyKLAPlayer, kla_model);
			}
			/// <summary>
			/// Adds the same model to every other-ally hero entry, so each of n entries gains its
			/// full values.
			/// </summary>
			public void AllyOtherHeroValueAdd(KLA_Model kla_model)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					KLAValueAdd(allyOtherHero[i], kla_model);					
				}
			}
			public void EnemyPlayerValueAdd(KLA_Model kla_model)
			{
				KLAValueAdd(enemyKLAPlayer, kla_model);
			}
			
			/// <summary>
			/// Besides adding to killValue, this writes heroId onto the entry it got back.
			/// </summary>
			public void AllyHeroKillValueAdd(int heroId,int value)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				model.heroId=heroId;
				model.killValue+=value;
			}
			public void AllyHeroLostServantValueAdd(int heroId,int value)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				model.lostValue+=value;
			}
			public void AllyHeroAttackValueAdd(int heroId,int value)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				model.attackValue+=value;
			}
			public void AllyHeroBeAttackedValueAdd(int heroId,int value)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				model.beattackValue+=value;
			}
			/// <summary>
			/// Adds to killValue, the same counter AllyHeroKillValueAdd uses; the two differ only
			/// in that the other one also sets heroId.
			/// </summary>
			public void AllyHeroKillEnemyValueAdd(int heroId,int value)
			{
				KLA_Model model=allyHero.GetIndex(heroId);
				model.killValue+=value;
			}
			
			
			/// <summary>
			/// Enemy counterparts of the per-id ally adders, reading entries from enemyPBufferHero.
			/// </summary>
			public void EnemyHeroKillValueAdd(int heroId,int value)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				model.killValue+=value;
			}
			public void EnemyHeroLostServantValueAdd(int heroId,int value)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				model.lostValue+=value;
			}
			public void EnemyHeroAttackValueAdd(int heroId,int value)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				model.attackValue+=value;
			}
			public void EnemyHeroBeAttackedValueAdd(int heroId,int value)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				model.beattackValue+=value;
			}
			/// <summary>
			/// Like EnemyHeroKillValueAdd, this adds to killValue.
			/// </summary>
			public void EnemyHeroKillEnemyValueAdd(int heroId,int value)
			{
				KLA_Model model=enemyPBufferHero.GetIndex(heroId);
				model.killValue+=value;
			}			

			
			/// <summary>
			/// The overloads without an id act on the entry that GetAllyHero returns.
			/// </summary>
			public void AllyHeroKillValueAdd(int value)
			{
				KLA_Model model=GetAllyHero();
				model.killValue+=value;
			}
			public void AllyHeroLostServantValueAdd(int value)
			{
				KLA_Model model=GetAllyHero();
				model.lostValue+=value;
			}
			public void AllyHeroAttackValueAdd(int value)
			{
				KLA_Model model=GetAllyHero();
				model.attackValue+=value;
			}
			public void AllyHeroBeAttackedValueAdd(int value)
			{
				KLA_Model model=GetAllyHero();
				model.beattackValue+=value;
			}
			/// <summary>
			/// Adds to killValue, as AllyHeroKillValueAdd does.
			/// </summary>
			public void AllyHeroKillEnemyValueAdd(int value)
			{
				KLA_Model model=GetAllyHero();
				model.killValue+=value;
			}
			
			
			/// <summary>
			/// Acts on the entry that GetEnemyHero returns.
			/// </summary>
			public void EnemyHeroKillValueAdd(int value)
			{
				KLA_Model model=GetEnemyHero();
				model.killValue+=value;
			}
			public void EnemyHeroLostServantValueAdd(int value)
			{
				KLA_Model model=GetEnemyHero();
				model.lostValue+=value;
			}
			public void EnemyHeroAttackValueAdd(int value)
			{
				KLA_Model model=GetEnemyHero();
				model.attackValue+=value;
			}
			public void EnemyHeroBeAttackedValueAdd(int value)
			{
				KLA_Model model=GetEnemyHero();
				model.beattackValue+=value;
			}
			public void EnemyHeroKillEnemyValueAdd(int value)
			{
				KLA_Model model=GetEnemyHero();
				model.killValue+=value;
			}
			
			
			/// <summary>
			/// The player adders update the single allyKLAPlayer model directly.
			/// </summary>
			public void AllyPlayerKillValueAdd(int value)
			{
				KLA_Model model=allyKLAPlayer;
				model.killValue+=value;
			}
			public void AllyPlayerLostServantValueAdd(int value)
			{
				KLA_Model model=allyKLAPlayer;
				model.lostValue+=value;
			}
			public void AllyPlayerAttackValueAdd(int value)
			{
				KLA_Model model=allyKLAPlayer;
				model.attackValue+=value;
			}
			public void AllyPlayerBeAttackedValueAdd(int value)
			{
				KLA_Model model=allyKLAPlayer;
				model.beattackValue+=value;
			}
			/// <summary>
			/// Adds to killValue, the same counter as AllyPlayerKillValueAdd.
			/// </summary>
			public void AllyPlayerKillEnemyValueAdd(int value)
			{
				KLA_Model model=allyKLAPlayer;
				model.killValue+=value;
			}
			
			/// <summary>
			/// Each other-ally hero gains the full value: with three entries and a value of 2, all
			/// three rise by 2.
			/// </summary>
			public void AllyOtherHeroKillValueAdd(int value)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					allyOtherHero[i].killValue+=value;					
				}
				
			}
			public void AllyOtherHeroLostServantValueAdd(int value)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					allyOtherHero[i].lostValue+=value;					
				}
			}
			public void AllyOtherHeroAttackValueAdd(int value)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					allyOtherHero[i].attackValue+=value;					
				}
			}
			public void AllyOtherHeroBeAttackedValueAdd(int value)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					allyOtherHero[i].beattackValue+=value;					
				}
			}
			/// <summary>
			/// Adds to killValue, as AllyOtherHeroKillValueAdd does.
			/// </summary>
			public void AllyOtherHeroKillEnemyValueAdd(int value)
			{
				for(int i=0;i<allyOtherHero.Count;i++)
				{
					allyOtherHero[i].killValue+=value;					
				}
			}
			
			/// <summary>
			/// The enemy player adders update the single enemyKLAPlayer model.
			/// </summary>
			public void EnemyPlayerKillValueAdd(int value)
			{
				KLA_Model model=enemyKLAPlayer;
				model.killValue+=value;
			}
			public void EnemyPlayerLostServantValueAdd(int value)
			{
				KLA_Model model=enemyKLAPlayer;
				model.lostValue+=value;
			}
			public void EnemyPlayerAttackValueAdd(int value)
			{
				KLA_Model model=enemyKLAPlayer;
				model.attackValue+=value;
			}
			public void EnemyPlayerBeAttackedValueAdd(int value)
			{
				KLA_Model model=enemyKLAPlayer;
				model.beattackValue+=value;
			}
			/// <summary>
			/// Adds to killValue, as EnemyPlayerKillValueAdd does.
			/// </summary>
			public void EnemyPlayerKillEnemyValueAdd(int value)
			{
				KLA_Model model=enemyKLAPlayer;
				model.killValue+=value;
			}
			
		}
	}
}
