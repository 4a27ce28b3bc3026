/*
 * Carries an arena battle's check payload as a protobuf-net message made only of four repeated
 * fields: player heroes, battle heroes, skill entries and export entries at tags 1 to 4. Each list
 * is created along with the object and exposed only through a getter. Callers and the deserializer
 * therefore fill each list in place and never replace it. Fields read from the wire that match no
 * tag here are kept in extensionObject, so they are written back out when the object is serialized
 * again.
 */
namespace CysaVel.PB
{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ArenaBattleCheckData")]
	public class ArenaBattleCheckData : global::ProtoBuf.IExtensible
	{
		public ArenaBattleCheckData()
		{
		}
		
		/// <summary>
		/// Readonly and never null. With no setter, protobuf-net adds decoded items to this same
		/// instance, so deserializing into an object that already holds items appends to them
		/// instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PlayerHeroData> _playerHeroDatas = new global::System.Collections.Generic.List<PlayerHeroData>();
		[global::ProtoBuf.ProtoMember(1, Name="playerHeroDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerHeroData> playerHeroDatas
		{
			get { return _playerHeroDatas; }
		}
	
		private readonly global::System.Collections.Generic.List<BattleHeroData> _battleHeroDatas = new global::System.Collections.Generic.List<BattleHeroData>();
		[global::ProtoBuf.ProtoMember(2, Name="battleHeroDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BattleHeroData> battleHeroDatas
		{
			get { return _battleHeroDatas; }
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
	
		/// <summary>
		/// Starts null. Extensible.GetExtensionObject allocates it only when called with
		/// createIfMissing true, and it then holds fields this contract has no member for.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
