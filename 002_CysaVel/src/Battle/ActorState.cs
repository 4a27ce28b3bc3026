namespace Battle
{
	/// <summary>
	/// Each member has an explicit number, so inserting a member does not shift the existing
	/// values.
	/// </summary>
	public enum ActorState
	{
/// <summary>
/// 未知状态
/// </summary>
UNKOWN = -1,
/// <summary>
/// 站立状态
/// </summary>
STAND = 0,
/// <summary>
/// 待机状态
/// </summary>
IDLE = 1,
/// <summary>
/// 移动中状态
/// </summary>
MOVING = 2,
/// <summary>
/// 跑步状态
/// </summary>
RUN = 3,
/// <summary>
/// 行走状态
/// </summary>
WALK = 4,
									
/// <summary>
/// 死亡状态
/// </summary>
DEAD = 5,
/// <summary>
/// 受击状态
/// </summary>
HIT = 6,
/// <summary>
/// Value 7 comes between HIT and COLLECT. Keep its number.
/// </summary>
BRON = 7,
/// <summary>
/// 被收集
/// </summary>
COLLECT = 8,
/// <summary>
/// 被击飞
/// </summary>
HIT_FLY = 9,
/// <summary>
/// 被浮空
/// </summary>
HIT_FLOAT = 10,
/// <summary>
/// 被大浮空
/// </summary>
HIT_BIGFLOAT = 11,
/// <summary>
/// 被下拉
/// </summary>
HIT_GOWN = 12,
/// <summary>
/// 倒地
/// </summary>
DOWN = 13,
/// <summary>
/// 起身前
/// </summary>
UPBOBY_BEFORE = 14,
	
/// <summary>
/// 起身后
/// </summary>
UPBOBY_AFTER = 15,
/// <summary>
/// 结算状态
/// </summary>
RESULT = 16,
/// <summary>
/// 攻击中状态，释放技能中
/// </summary>
ATTACKING = 17,

/// <summary>
/// Values 18 to 20 come after ATTACKING. Keep them in sequence when adding more.
/// </summary>
PLAY_ANIM = 18,

EXCHANGE_TEAM_OUT = 19,

SIMPLE_MODEL_ATTACKING = 20,
	}
}
