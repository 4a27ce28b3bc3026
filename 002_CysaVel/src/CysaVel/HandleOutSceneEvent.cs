/*
 * Declares scene events that each pass their own SceneEvent.Type to the base constructor, so the
 * type tells them apart. They carry no behaviour, only public payload fields. Those fields keep
 * their default values unless they are set after construction.
 */
using Battle;
using UnityEngine;

namespace CysaVel {
	public class Battle_AllEnemyTips : SceneEvent
	{
		public Battle_AllEnemyTips()
			: base(SceneEvent.Type.AllEnemyShowTips)
		{
		}
	}
	
	public class Battle_StrongEnemyTips : SceneEvent
	{
		public Battle_StrongEnemyTips()
			: base(SceneEvent.Type.StrongEnemyTips)
		{
		}
	}
	
	public class Battle_DropItem : SceneEvent
	{
		public long actorId;
		public Battle_DropItem()
			: base(SceneEvent.Type.DropItem)
		{
		}
	}
	
	public class Battle_GetDropItem : SceneEvent
	{
		public int classId;	// 物品类型
		public int objId;	//物品ID，由于基地类型物品
		public int numVal;	//物品数量
		public bool isEmailSend;	//发到邮箱，问题1：个人点无法获得，邮箱发送   问题2：个人点，获得了装备但是背包位置不够
		public Battle_GetDropItem()
			: base(SceneEvent.Type.GetDropItem)
		{
		}
	}
	
	public class Game_Player_UpLevel : SceneEvent {
		public int oldLevel;		
		public int newLevel;	
		public long playerId;
		public Game_Player_UpLevel()
			: base(SceneEvent.Type.Player_UpLevel)
		{
		}
	}
	
	public class Game_FubenCopyPass : SceneEvent
	{
		public int copyId;
		public Game_FubenCopyPass()
			: base(SceneEvent.Type.FubenCopyPass)
		{
		}
	}

	// 战斗相机减速
	public class Camera_Slow : SceneEvent {
		/// <summary>
		/// Unlike the other fields here, this one has a non-zero default, so a Camera_Slow that is
		/// created without setting it still slows by 0.8.
		/// </summary>
		public float slowVal = 0.8f;   // 相机减速值
		public int continueTime;       // 减速持续时间
		public Camera_Slow()
		: base(SceneEvent.Type.CameraSlow)
		{
		}
	}

	public class WordsTips : SceneEvent
	{
		public ViewActor sourceactor;
		public ViewActor actor;
		public string wordsSprName;
		/// <summary>
		/// The field has the same name as its type, wordsType.
		/// </summary>
		public wordsType wordsType;
		public double numVal;

		public WordsTips()
			: base(SceneEvent.Type.WordsTips)
		{
		}
	}
    
    // 死亡创建怒气球事件
    public class DeadCreateAngerEffect : SceneEvent
	{
        public long actorId;
        
        public DeadCreateAngerEffect() : base(SceneEvent.Type.CreateAngerEffect){}
    }
}
