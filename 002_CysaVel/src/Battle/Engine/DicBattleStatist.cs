namespace Battle.Engine
{
	public partial class EngineOnceDataUtil
	{
		public partial class DicBattleStatist
		{
			/// <summary>
			/// The aggregate entry of one side's heroes, which the value adds without a hero id
			/// update.
			/// </summary>
			private KLA_Model GetAllyHero()
			{
				return allyKLAHero;
			}

			private KLA_Model GetEnemyHero()
			{
				return enemyKLAHero;
			}
		}
	}
}
