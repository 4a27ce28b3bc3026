using CysaVel;

namespace Battle.Engine
{
	/// <summary>
	/// Battle statistics of one side or one hero: kills, losses, damage dealt and damage taken.
	/// </summary>
	public class KLA_Model
	{
		public enum KLA_Type
		{
			NoneKLA,
			ALLY_PLAYER,
			ALLY_HERO,
			ENEMY_PLAYER,
			ENEMY_HERO,
		}

		public KLA_Type klaType;
		public PlayerTypeEnum playerType;
		public int heroId;
		public double killValue;
		public double lostValue;
		public double attackValue;
		public double beattackValue;

		public KLA_Model(KLA_Type type)
		{
			klaType = type;
		}

		/// <summary>
		/// Adds kla_value to the counter kla_type names, in the order kill, lost, attack, be
		/// attacked (0 to 3); another number adds nothing.
		/// </summary>
		public void SetTypeValue(PlayerTypeEnum pType, int kla_type, double kla_value)
		{
			playerType = pType;
			switch (kla_type)
			{
				case 0: killValue += kla_value; break;
				case 1: lostValue += kla_value; break;
				case 2: attackValue += kla_value; break;
				case 3: beattackValue += kla_value; break;
			}
		}
	}
}
