namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleCellBattleStateSync")]
	public class BattleCellBattleStateSync : global::ProtoBuf.IExtensible
	{
		public BattleCellBattleStateSync()
		{
		}
		
		private long _guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// The order of the attributes does not matter. The tag 2 in ProtoMember is what identifies
		/// this field on the wire.
		/// </summary>
		private bool _battling = false;
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="battling", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool battling
		{
			get { return _battling; }
			set { _battling = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
