/*
 * Plain input record for creating one hero. It holds identity, spawn pose, camp, current and
 * maximum resources, combat attributes, skill and ride data, equipment, buffs and AI settings.
 * Only the fields given a value below start with anything other than the type default.
 */
using System;
using System.Collections.Generic;

namespace Battle.Engine.InputData
{
	public class InputHeroData
	{
		public int heroId;
		public int level;
		public long randomSeed;
		/// <summary>
		/// Spawn position and Y rotation, stored as doubles.
		/// </summary>
		public double positionX;
		public double positionY;
		public double positionZ;
		public double EulerY;
		/// <summary>
		/// Starts at 1.
		/// </summary>
		public double defaultScale = 1;
		
		public CampType logicCampType;
		public ObjType objType;
		
		public double hp;
		/// <summary>
		/// Maximum HP and the attack and defence values carry base, percent, extra and ride parts;
		/// the other stats are single doubles.
		/// </summary>
		public InputHeroAttribute maxhp;
		public double mp;
		public double maxmp;
		public double anger;
		public double maxanger;
		public InputHeroAttribute attackPhy;
		public InputHeroAttribute attackMagic;
		public InputHeroAttribute phyDef;
		public InputHeroAttribute magDef;
		public double critRadio;
		public double anicritRadio;
		public double critFactor;
		public double withStood;
		public double blockMitigate;
		public double aniWithStood;
		public double dodgeRadio;
		public double hitRadio;
		//resume
		public double lifeRecover;
		public double malaRecover;
		public double angerRecover;
		public double bloodSucking;
		public double moveSpeed;
		public double currentAddDamageRadio;
		public double currentSubDamageRadio;
		public double deadReturnAnger;
		public double shieldWeaponPerdure;
		
		//new damage
		public double addWomenDamage;
		public double subWomenDamage;
		public double addMenDamage;
		public double subMenDamage;
				
		public double addAttackerDamage;
		public double subAttackerDamage;
		public double addControlerDamage;
		public double subControlerDamage;
		public double addAssistDamage;
		public double subAssistDamage;
		public double addDefenseDamage;
		public double subDefenseDamage;
		
		/// <summary>
		/// False unless set.
		/// </summary>
		public bool defaultDead = false;
		
		public List<DictHeroSkill.Model> heroDictSkills;		
		public Dictionary<int, InputSkillData> concludeSkillData;
		public Dictionary<int, int> skillPos;
		public Dictionary<int, InputRideSkillData> rideSkillData;
		public Dictionary<int, InputChongxueSkillData> chongxueSkillData;
		public Dictionary<int, InputZhenYanSkillData> zhenfaSkillData;
		public Dictionary<int, InputSkillData> xinjieSkillData;
		/// <summary>
		/// Each key maps to a list of talisman skills, not a single one.
		/// </summary>
		public Dictionary<int, List<InputTalismanSkillData>> tailsmanSkillData;
		public int talismanSkinId;
		public string talismanScoreSkinId;
		public float talismanScale;
		public List<InputEquipData> equipDatas;
		public HeroTeamPos heroTeamPos;
		/// <summary>
		/// Each buff in this list is an InputBuffData.
		/// </summary>
		public List<InputBuffData> remoteBuffDatas;
		public int bornID;
		public InputSimpleRideData simpleRideData;

		//主公侍从id，会把怪物拷贝成玩家同样样子
		public int copyEnemyId;
		/// <summary>
		/// Starts at -1.
		/// </summary>
		public int summonEnemyID=-1;
		public double championsServerMaxHp;
        /// <summary>
        /// Starts at AIClass.NONE.
        /// </summary>
        public AIClass aiClass = AIClass.NONE;
		public List<Int32> aiFunIds;
		public uint immuneSpeAttackState;

		// 这里存着一些影响角色属性的计算的Buffer状态
		public BuffInflunceUtil buffInflunceUtil = new BuffInflunceUtil();
	}
}
