/*
 * CSBloodBattleReady is a protobuf-net message with a single optional difficulty integer at tag 1,
 * plus the usual extension store for unknown fields.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBloodBattleReady")]
	public partial class CSBloodBattleReady : global::ProtoBuf.IExtensible
	{
		private int _difficulty = default(int);
		/// <summary>
		/// Omitted when zero because it matches DefaultValue; difficulty 2 encodes as bytes 0x08
		/// 0x02, and a missing field reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int difficulty
		{
			get { return _difficulty; }
			set { _difficulty = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
