/*
 * Plain input record for one player. It holds identity and display data, player type and camp, the
 * input data for the player's heroes, guid lists for team, friend and other member groups, and
 * treasure and collection flags.
 */
using System.Collections.Generic;
using CysaVel;

namespace Battle.Engine.InputData
{
	public class InputPlayerData
	{
		public long guid;
		public int level;
		public int vip;
		public long playerId;
		public int sceneNpcId;
		public int sceneMonsterId;
		public string playerName;
		public string specialShowName;
		public long belongGuid;
		//侍从数据
		public bool isAllTeamDead;
		//称号数据
		public int titleId;
		public bool isShowTitle;
		//官职数据
		public int officeId;
		public PlayerTypeEnum playerType;
		public CampType playerCampType;
		public List<InputHeroData> heroDatas;
		public List<long> teamMembers;
		public List<long> friendMembers;
		public List<long> foiMembers;
		public List<long> groupMembers;
		//抄袭的敌人顺序 1=先抄牺牲者 2=先抄反击者 3=先抄主动放技能者
		public int copyOrderID;
		//播放特效：1.显示传送
		public bool isTransfer;
		//宗族名称
		public string unionName;
		//宗族职务
		public int unionPost;
		//称号名称
		public string chengHaoName;
		//称号等级
		public int chengHaoLevel;
		//称号贴图
		public string chengHaoPic;
		//称号图标
		public string chengHaoIcon;
		/// <summary>
		/// False unless set.
		/// </summary>
		public bool isHaveKey = false;
		public bool isCanBeAttack;
		public bool isCollecting;
	}
}
