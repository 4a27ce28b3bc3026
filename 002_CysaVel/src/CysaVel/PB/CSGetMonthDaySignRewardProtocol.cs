/*
 * CSGetMonthDaySignReward carries two optional integers, type at tag 1 and theDay at tag 2, each
 * written as a varint only when nonzero.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetMonthDaySignReward")]
	public partial class CSGetMonthDaySignReward : global::ProtoBuf.IExtensible
	{
		private int _type = default(int);
		/// <summary>
		/// With type 1 and theDay 5 the payload is 0x08 0x01 0x10 0x05; with both zero it is empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _theDay = default(int);
		/// <summary>
		/// A receiver cannot distinguish theDay 0 from an absent field, since both read back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"theDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int theDay
		{
			get { return _theDay; }
			set { _theDay = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
