/*
 * CSBloodBattleStart has the same shape as CSBloodBattleReady: one optional difficulty integer at
 * tag 1 and an extension store for unrecognised fields.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBloodBattleStart")]
	public partial class CSBloodBattleStart : global::ProtoBuf.IExtensible
	{
		private int _difficulty = default(int);
		/// <summary>
		/// TwosComplement means a plain varint, so negative values take ten bytes; zero is not
		/// written and cannot be told apart from an absent field.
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
