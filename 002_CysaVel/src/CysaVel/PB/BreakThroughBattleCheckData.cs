namespace CysaVel.PB
{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BreakThroughBattleCheckData")]
	public class BreakThroughBattleCheckData : global::ProtoBuf.IExtensible
	{
		public BreakThroughBattleCheckData()
		{
		}
		
		private readonly global::System.Collections.Generic.List<PlayerHeroData> _playerHeroDatas = new global::System.Collections.Generic.List<PlayerHeroData>();
		[global::ProtoBuf.ProtoMember(1, Name="playerHeroDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerHeroData> playerHeroDatas
		{
			get { return _playerHeroDatas; }
		}
	
		/// <summary>
		/// Tag 2 holds EnemyHeroData here, while ArenaBattleCheckData uses BattleHeroData at the
		/// same tag. These messages are therefore not interchangeable with the arena payload.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EnemyHeroData> _enemyHeroDatas = new global::System.Collections.Generic.List<EnemyHeroData>();
		[global::ProtoBuf.ProtoMember(2, Name="enemyHeroDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EnemyHeroData> enemyHeroDatas
		{
			get { return _enemyHeroDatas; }
		}
	
		private readonly global::System.Collections.Generic.List<CheckBattleSkillData> _skillDatas = new global::System.Collections.Generic.List<CheckBattleSkillData>();
		[global::ProtoBuf.ProtoMember(3, Name="skillDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CheckBattleSkillData> skillDatas
		{
			get { return _skillDatas; }
		}
	
		private readonly global::System.Collections.Generic.List<CheckBattleExportData> _exportDatas = new global::System.Collections.Generic.List<CheckBattleExportData>();
		[global::ProtoBuf.ProtoMember(4, Name="exportDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CheckBattleExportData> exportDatas
		{
			get { return _exportDatas; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
