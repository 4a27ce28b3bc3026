/*
 * Defines the animation clip names as string constants, so callers pass a constant instead of a
 * literal.
 */
using UnityEngine;

namespace Battle
{
	public class AniName
	{
		//动作名字配置
		#region ACTION_NAME
		public const string STAND = "idle";

		/// <summary>
		/// Several constant names differ from their values: STAND is "idle", IDLE is "combat", and
		/// RUN is "run_2" while RIDE_RUN is "run".
		/// </summary>
		public const string IDLE = "combat";

		public const string RIDE_RUN = "run";
		
		public const string RUN = "run_2";
		
		public const string WALK = "walk";
		
		public const string ATTACK = "attack";
		
		public const string DIE = "die";
		
		public const string HIT = "hit_1";
		
		public const string TAGIN = "tagin";
		
		public const string ENTER = "spawn";

		public const string TAGOUT = "tagout";
		
		public const string WIN = "victory";
		
		public const string LOSE = "fail";

	//	受击浮空/小
		public const string LITTLE_FLOAT_UP = "ftd_1_1";
		public const string LITTLE_FLOAT_DOWN = "ftd_1_2";
		public const string LITTLE_GROUNDFLOAT = "ftd_1_3";

	//	受击 飞
		public const string HIT_FLY1 = "fly_1";
		public const string HIT_FLY2 = "fly_2";
		
		public const string DOWN = "down";
		public const string DOWN_2 = "down_2";
		public const string UP = "up";
		public const string UP_2 = "up_2";

		public const string BIG_FLOAT_SKILL = "s_skill_1";

		public const string COLLECT = "collect";

		public const string BREAK = "break";
		
		public const string GUARD = "guard";

		public const string STUN = "stun";

		public const string INJURE = "injured";

		#endregion
	}
}
