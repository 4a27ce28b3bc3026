/*
 * Base for pooled hero commands. InitData sets executer and ct. The manager then calls
 * StartCommond once, OrderUpdateCommond on each update until it returns true, and then EndCommond.
 * ClearBattleObj resets both fields before reuse.
 */
namespace Battle.Engine
{
	public class BaseCommond : BattleObject
	{
		public EngineHero executer;
		internal CommonType ct;
		public override void ReadyBattleObj()
		{
			base.ReadyBattleObj();
		}

		public override void ClearBattleObj()
		{
			this.executer = null;
			this.ct = CommonType.NONE;
			base.ClearBattleObj();
		}


		public void InitData( EngineHero executer, CommonType ct )
		{
			this.executer = executer;
			this.ct = ct;
		}


		public virtual void StartCommond()
		{
		}

		public virtual bool OrderUpdateCommond()
		{
			return true;
		}


		public virtual void EndCommond()
		{
			E_Debug.LogWarningSpe( "完成指令："+this.ct );
		}

	}
}
